using System.ComponentModel;

namespace CommonShared.Enumerations
{
    /// <summary>
    /// Kind of structural unit. The Description holds the abbreviation written before the unit
    /// number.
    /// </summary>
    public enum LegalActUnitType
    {
        /// <summary>
        /// Zero, the default, carries no abbreviation.
        /// </summary>
        None = 0,

        [Description("art.")]
        Article = 1,

        [Description("par")]
        Paragraph = 2,

        [Description("ust.")]
        SubParagraph = 3,

        [Description("pkt")]
        Point = 4,

        [Description("lit.")]
        Letter = 5,

        [Description("tiret")]
        Dash = 6,

        /// <summary>
        /// Values 7 and 8 carry no Description.
        /// </summary>
        Unknow1 = 7,
        Unknow2 = 8,
        /// <summary>
        /// Plain text of an article, without a unit number (zipx Meltaza relations).
        /// </summary>
        TEXT = 100
    }
}
