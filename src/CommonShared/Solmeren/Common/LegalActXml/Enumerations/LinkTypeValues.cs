/*
 * Lists link kinds by their XML names, with a Category prefix for web links and amendment tags. It
 * follows FootnoteLinkType but has no Default or Reference, and adds Graphic.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Solmeren.Common.LegalActXml.Enumerations
{
    /// <summary>
    /// Rodzaj LinkTypeValues
    /// </summary>
    public enum LinkTypeValues
    {
        /// <summary>
        /// Implicit values make Hyperlink 0 through ReferenceToLaw 7, and Graphic is set to 100,
        /// leaving a gap. Inserting a member before ReferenceToLaw renumbers those that follow.
        /// </summary>
        [XmlEnum(Name = "hiperlink")]
        [Description("hiperlink")]
        [System.ComponentModel.Category("http://")]
        Hyperlink,

        /// <summary>
        /// Attachment, Definition and ReferenceToLaw have no Category, while Graphic has an empty
        /// one.
        /// </summary>
        [XmlEnum(Name = "zalacznik")]
        [Description("zalacznik")]
        Attachment,

        [XmlEnum(Name = "definicja")]
        [Description("definicja")]
        Definition,

        [XmlEnum(Name = "dodaj")]
        [Description("dodaj")]
        [System.ComponentModel.Category("aa://")]
        AmendmentAddingTag,

        [XmlEnum(Name = "zmien")]
        [Description("zmien")]
        [System.ComponentModel.Category("ac://")]
        AmendmentChangeTag,

        [XmlEnum(Name = "uchyl")]
        [Description("uchyl")]
        [System.ComponentModel.Category("ar://")]
        AmendmentRepealTag,

        [XmlEnum(Name = "nowelizacja")]
        [Description("nowelizacja")]
        [System.ComponentModel.Category("ae://")]
        AmendmentEndTag,

        [XmlEnum(Name = "przepis")]
        [Description("przepis")]
        ReferenceToLaw,
        /// <summary>
        /// A link to a picture kept in the package.
        /// </summary>
        [XmlEnum(Name = "grafika")]
        [Description("grafika")]
        [System.ComponentModel.Category("")]
        Graphic = 100
    }
}
