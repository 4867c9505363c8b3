using System;
using System.Resources;

[assembly: CLSCompliant (false)]
[assembly: NeutralResourcesLanguageAttribute("pl-PL")]
