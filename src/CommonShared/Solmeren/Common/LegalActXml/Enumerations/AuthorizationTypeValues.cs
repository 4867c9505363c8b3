/*
 * Names the kinds of authorization in signatures under a document, with the XML text in XmlEnum
 * and Description.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Solmeren.Common.LegalActXml.Enumerations
{
    /// <summary>
    /// Rodzaje upoważnienia w podpisach pod dokumentem.
    /// </summary>  
    [XmlType(TypeName = "rodzaj-upowaznienia-typ")]
    [XmlAnnotation("Rodzaje upoważnienia w podpisach pod dokumentem.")]
    public enum AuthorizationTypeValues
    {
        /// <summary>
        /// Implicit values make Replacement 0 and None 2, so an unset field holds Replacement, not
        /// None.
        /// </summary>
        [XmlEnum(Name = "zastepstwo")]
        [Description("zastepstwo")]
        Replacement,

        [XmlEnum(Name = "upowaznienie")]
        [Description("upowaznienie")]
        Authorization,

        [XmlEnum(Name = "")]
        [Description("")]
        None
    }
}
