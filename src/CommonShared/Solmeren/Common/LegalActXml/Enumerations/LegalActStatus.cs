/*
 * Lists the statuses of a legal act, with the XML text in XmlEnum and Description and a
 * capitalized Polish label with diacritics in Category.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Solmeren.Common.LegalActXml.Enumerations
{
    /// <summary>
    /// Lista możliwych statusów aktu prawnego.
    /// </summary>    
    [XmlType("status-aktu-typ")]
    [XmlAnnotation("Lista możliwych statusów aktu prawnego.")]
    public enum LegalActStatus
    {
        /// <summary>
        /// Implicit values run from Project at 0 to Signed at 4 in declaration order, while
        /// Undefined is set to -1. So default(LegalActStatus) is Project, and reordering members
        /// changes stored numbers.
        /// </summary>
        [XmlEnum(Name = "projekt")]
        [Description("projekt")]
        [System.ComponentModel.Category("Projekt")]
        Project,

        [XmlEnum(Name = "uchwalony")]
        [Description("uchwalony")]
        [System.ComponentModel.Category("Uchwalony")]
        Passed,

        [XmlEnum(Name = "przyjety")]
        [Description("przyjety")]
        [System.ComponentModel.Category("Przyjęty")]
        Accepted,

        [XmlEnum(Name = "ogloszony")]
        [Description("ogloszony")]
        [System.ComponentModel.Category("Ogłoszony")]
        Published,

        [XmlEnum(Name = "podpisany")]
        [Description("podpisany")]
        [System.ComponentModel.Category("Podpisany")]
        Signed,
        /// <summary>
        /// No status read from the mark; the zipx mark starts with it.
        /// </summary>
        [XmlEnum(Name = "")]
        [Description("")]
        [System.ComponentModel.Category("")]
        Undefined = -1
    }
}
