/*
 * Chooses between no logic and legal-act logic; None, value 0, is the default.
 */
using System.ComponentModel;
using Solmeren.Xml.Descriptors;
using Solmeren.Xml.Linq;
using Newtonsoft.Json;

namespace Solmeren.Zipx.Package.Properties.SettingsElements
{
    public enum SettingsLogic
    {
        [Description("Bez logiki")]
        None,

        [Description("Logika aktów prawnych")]
        LegalAct
    }
}
