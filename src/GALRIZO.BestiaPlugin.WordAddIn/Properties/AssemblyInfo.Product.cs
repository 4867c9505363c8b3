using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Tools.Applications.Runtime;



// Informacje ogólne o zestawie są kontrolowane za pośrednictwem poniższego 
// zestawu atrybutów. Aby zmienić informacje skojarzone z zestawem,
// należy zmodyfikować wartości tych atrybutów.
#pragma warning disable 1699


[assembly: AssemblyTitle("Wtyczka Bestia")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("Wtyczka Bestia")]
[assembly: AssemblyCopyright("Copyright ©  2021")]
[assembly: AssemblyTrademark("Bestia Word")]
[assembly: AssemblyCulture("")]
[assembly: ComVisible(false)]
[assembly: Guid("0f221ac5-7a7c-408e-9e5d-0a2a52f21060")]

[assembly: AssemblyVersion("2.3.0.0")]
[assembly: AssemblyFileVersion("2.3.0.0")]

[assembly: AssemblyDevInfoAttribute("FA50E67AAE56FC3BA70A07091077A2BD08A389CA")]
#pragma warning restore 1699
