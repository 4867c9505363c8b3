/*
 * Lists the ways a row height is computed, stored in XML under Polish names.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Solmeren.Common.LegalActXml.Enumerations
{
    /// <summary>
    /// Sposób wyliczania wysokości wiersza.
    /// </summary> 
    public enum HeightValues
    {
        /// <summary>
        /// Description holds the English words of HeightAttribute's Type_ constants rather than the
        /// XmlEnum names. None, at 0, is the default.
        /// </summary>
        [XmlEnum(Name = "")]
        [Description("")]
        None = 0,

        [XmlEnum(Name = "auto")]
        [Description("auto")]
        Auto = 1,

        [XmlEnum(Name = "dokladnie")]
        [Description("exact")]
        Exact = 2,

        [XmlEnum(Name = "co-najmniej")]
        [Description("atLeast")]
        AtLeast = 3
    }
}
