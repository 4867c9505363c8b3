/*
 * Vertical alignment, with an English Category token and a Polish Description token for each
 * member.
 */
using System.ComponentModel;

namespace GALRIZO.BestiaPlugin.Enums.EnumerationsXML
{
    public enum VerticalJustificationValues
    {

        [Category("top"), Description("do-gory")]
        Top,
        [Category("bottom"), Description("do-dolu")]
        Bottom,
        /// <summary>
        /// The member is named Center, but its Category text is "middle", not "center".
        /// </summary>
        [Category("middle"), Description("wysrodkowane")]
        Center,
        [Category(""), Description(@"")]
        None
    }
}
