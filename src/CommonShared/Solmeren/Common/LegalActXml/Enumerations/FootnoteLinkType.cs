/*
 * Names the link kinds the XML format allows, with the XmlEnum name repeated as Description. For
 * web links and amendment tags, a Category holds a URI-like prefix.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Solmeren.Common.LegalActXml.Enumerations
{
    /// <summary>
    /// Typ linku zawierający odwołanie do zewnętrznego zasobu w sieci Internet, odnośnik do definicji, znacznik nowelizacyjny lub ścieżkę względną do pliku obrazu.
    /// </summary>    
    [XmlType("link-rodzaj-typ")]
    [XmlAnnotation("Typ linku zawierający odwołanie do zewnętrznego zasobu w sieci Internet, odnośnik do definicji, znacznik nowelizacyjny lub ścieżkę względną do pliku obrazu.")]
    public enum FootnoteLinkType
    {
        /// <summary>
        /// Values are explicit, from 0 to 9. LinkTypeValues uses the same member names with other
        /// numbers: Hyperlink is 2 here and 0 there, so a cast between the two enums picks a
        /// different member.
        /// </summary>
        [XmlEnum(Name = "przypis")]
        [Description("przypis")]
        Default = 0,

        //Odnośnik wewnętrzny
        [XmlEnum(Name = "odnosnik")]
        [Description("odnosnik")]
        Reference = 1,

        [XmlEnum(Name = "hiperlink")]
        [Description("hiperlink")]
        [System.ComponentModel.Category("http://")]
        Hyperlink = 2,

        /// <summary>
        /// Attachment and Definition, like Default, Reference and ReferenceToLaw, have no Category.
        /// </summary>
        [XmlEnum(Name = "zalacznik")]
        [Description("zalacznik")]
        Attachment = 3,

        [XmlEnum(Name = "definicja")]
        [Description("definicja")]
        Definition = 4,

        [XmlEnum(Name = "dodaj")]
        [Description("dodaj")]
        [System.ComponentModel.Category("aa://")]
        AmendmentAddingTag = 5,

        [XmlEnum(Name = "zmien")]
        [Description("zmien")]
        [System.ComponentModel.Category("ac://")]
        AmendmentChangeTag = 6,

        [XmlEnum(Name = "uchyl")]
        [Description("uchyl")]
        [System.ComponentModel.Category("ar://")]
        AmendmentRepealTag = 7,

        [XmlEnum(Name = "nowelizacja")]
        [Description("nowelizacja")]
        [System.ComponentModel.Category("ae://")]
        AmendmentEndTag = 8,

        [XmlEnum(Name = "przepis")]
        [Description("przepis")]
        ReferenceToLaw = 9
    }
}
