/*
 * Lists horizontal text alignments, pairing the Polish XML names with an English keyword in
 * Category.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Solmeren.Common.LegalActXml.Enumerations
{
    /// <summary>
    /// Rodzaj justyfikacji tekstu w poziomie.
    /// </summary>         
    public enum HorizontalJustificationValues
    {
        /// <summary>
        /// Left is 0 and so the default value. None, with empty texts, is 4, so an unset field
        /// means Left rather than None.
        /// </summary>
        [XmlEnum(Name = "do-lewej")]
        [Description("do-lewej")]
        [System.ComponentModel.Category("left")]
        Left = 0,

        [XmlEnum(Name = "do-prawej")]
        [Description("do-prawej")]
        [System.ComponentModel.Category("right")]
        Right = 1,

        [XmlEnum(Name = "wyjustowane")]
        [Description("wyjustowane")]
        [System.ComponentModel.Category("justify")]
        Justify = 2,

        [XmlEnum(Name = "wysrodkowane")]
        [Description("wysrodkowane")]
        [System.ComponentModel.Category("center")]
        Center = 3,

        [XmlEnum(Name = "")]
        [Description("")]
        [System.ComponentModel.Category("")]
        None = 4
    }
}
