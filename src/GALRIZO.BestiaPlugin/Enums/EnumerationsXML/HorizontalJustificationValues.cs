/*
 * Horizontal alignment with two text forms per member: Category holds an English word and
 * Description a Polish token.
 */
using System.ComponentModel;

namespace GALRIZO.BestiaPlugin.Enums.EnumerationsXML
{
    public enum HorizontalJustificationValues
    {
        [Category("left"), Description(@"do-lewej")]
        Left,
        [Category("right"), Description(@"do-prawej")]
        Right,
        [Category("justify"), Description("wyjustowane")]
        Justify,
        /// <summary>
        /// Center shares its Description text with VerticalJustificationValues.Center, so that
        /// label alone does not tell the two enums apart.
        /// </summary>
        [Category("center"), Description("wysrodkowane")]
        Center,
        [Category(""), Description(@"")]
        None
    }
}
