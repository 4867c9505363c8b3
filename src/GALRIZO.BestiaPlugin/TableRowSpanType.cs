/*
 * Vertical row-merge states for table cells; each member's Description holds its markup name,
 * empty for None.
 */
using System.ComponentModel;

namespace GALRIZO.BestiaPlugin
{
    public enum TableRowSpanType
    {
        [Description("")]
        None = 0,

        [Description("scal-pionowo-start")]
        Start = 1,

        [Description("scalona-pionowo")]
        Span = 2
    }
}
