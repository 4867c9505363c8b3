/*
 * Pairs each text orientation and vertical alignment value with a Description string and, for
 * alignment, a Category string; None has empty strings in both.
 */
using System.ComponentModel;

namespace Solmeren.Common.LegalActXml.Enumerations
{
    public enum TextOrientationValues
    {
        [Description("dol-gora")]
        Upward, // Bottom to Top

        [Description("gora-dol")]
        Downward // Top to Bottom
    }

    public enum VerticalJustificationValues
    {
        [Description("do-gory")]
        [Category("top")]
        Top,

        [Description("do-dolu")]
        [Category("bottom")]
        Bottom,

        [Description("wysrodkowane")]
        [Category("middle")]
        Center,

        [Description("")]
        [Category("")]
        None
    }
}
