/*
 * Page sizes whose Description holds a number as text: "749" for A4 and "1122" for A3.
 */
using System.ComponentModel;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Models
{
    public enum LegislatorPageSize
    {
        [Description("749")]
        A4,

        [Description("1122")]
        A3
    }
}
