/*
 * Page orientation with two members: Portait (0), which is the default, and Landscape (1), each
 * with a Description label.
 */
using System.ComponentModel;

namespace GALRIZO.BestiaPlugin.Enums.EnumerationsXML
{
    public enum OrientationValues
    {
        [Description("pionowa")]
        Portait,
        [Description("pozioma")]
        Landscape
    }
}
