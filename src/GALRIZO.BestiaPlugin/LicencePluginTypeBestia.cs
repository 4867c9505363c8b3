/*
 * License kinds for the plugin, each with a display description; Unknown is 0.
 */
using System.ComponentModel;

namespace GALRIZO.BestiaPlugin
{
    public enum LicencePluginTypeBestia
    {
        [Description("NIeznana")]
        Unknown = 0,
        [Description("Licencja ogólna")]
        Budged = 1,
        [Description("Sprawozdania budżetu")]
        Statement = 2
    }
}
