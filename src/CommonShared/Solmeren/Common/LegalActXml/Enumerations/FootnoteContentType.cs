using System.ComponentModel;
using System.Xml.Serialization;

namespace Solmeren.Common.LegalActXml.Enumerations
{
    /// <summary>
    /// Rodzaj przypisu: umieszczany na stronie lub końcowy.
    /// </summary> 
    [XmlType(TypeName = "rodzaj-przypisu-typ")]
    [XmlAnnotation("Rodzaj przypisu: umieszczany na stronie lub końcowy.")]
    public enum FootnoteContentType
    {
        /// <summary>
        /// Members are positional: Footnote is 0 and Endnote is 1. The XML tokens differ from the
        /// member names.
        /// </summary>
        [XmlEnum(Name = "na-stronie")]
        [Description("na-stronie")]
        Footnote,

        [XmlEnum(Name = "koncowy")]
        [Description("koncowy")]
        Endnote,
        /// <summary>
        /// The footnote of the issuing body that gathers several notes.
        /// </summary>
        [XmlEnum(Name = "zbiorczy")]
        [Description("zbiorczy")]
        AggregateNote = 100
    }
}
