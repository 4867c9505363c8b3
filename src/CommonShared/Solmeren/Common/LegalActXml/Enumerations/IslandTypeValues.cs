using System.ComponentModel;
using System.Xml.Serialization;

namespace Solmeren.Common.LegalActXml.Enumerations
{
    /// <summary>
    /// Rodzaj załącznika plikowego umieszczonego w treści dokumentu jako łącze.
    /// </summary>  
    [XmlType(TypeName = "rodzaj-wyspy-typ")]
    [XmlAnnotation("Rodzaj załącznika plikowego umieszczonego w treści dokumentu jako łącze.")]
    public enum IslandTypeValues
    {
        /// <summary>
        /// The XML token for WordML is "ooxml", so the member name and the serialized form differ.
        /// </summary>
        [XmlEnum(Name = "xhtml")]
        [Description("xhtml")]
        XHtml,

        [XmlEnum(Name = "odf")]
        [Description("odf")]
        Odf,

        [XmlEnum(Name = "ooxml")]
        [Description("ooxml")]
        WordML,

        [XmlEnum(Name = "latex")]
        [Description("latex")]
        Latex,

        [XmlEnum(Name = "rtf")]
        [Description("rtf")]
        Rtf,

        [XmlEnum(Name = "docx")]
        [Description("docx")]
        Docx,

        [XmlEnum(Name = "doc")]
        [Description("doc")]
        Doc,

        /// <summary>
        /// The values are positional from XHtml = 0 to Pdf = 8. Inserting a member shifts every
        /// stored number after it.
        /// </summary>
        [XmlEnum(Name = "lws")]
        [Description("lws")]
        Lws,

        [XmlEnum(Name = "pdf")]
        [Description("pdf")]
        Pdf,
        /// <summary>
        /// A spreadsheet island that carries its own number and stays inside the text.
        /// </summary>
        [XmlEnum(Name = "arkusz-z-numerem")]
        [Description("arkusz-z-numerem")]
        SpreadsheetWithNumber = 100
    }
}
