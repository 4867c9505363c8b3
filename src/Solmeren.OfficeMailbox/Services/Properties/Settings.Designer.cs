using System.CodeDom.Compiler;
using System.Configuration;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

namespace Solmeren.OfficeMailbox.Services.Properties
{
    [CompilerGenerated]
[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.6.0.0")]
  internal sealed class Settings : ApplicationSettingsBase
  {
    private static Settings defaultInstance = (Settings) SettingsBase.Synchronized((SettingsBase) new Settings());

    public static Settings Default
    {
      get
      {
        return Settings.defaultInstance;
      }
    }
  }
}
