/*
 * Maps each cell text alignment to a CSS text-align declaration, stored in its Description
 * attribute.
 */
using System.ComponentModel;

namespace GALRIZO.BestiaPlugin.Utils
{
    public enum CellTextAligment
    {
        [DescriptionAttribute("text-align:left;")]
        Left = 0,
        [DescriptionAttribute("text-align:center;")]
        Center = 1,
        [DescriptionAttribute("text-align:right;")]
        Right = 2
    }
}
