/*
 * Maps the tak and nie logical values of the XML format to an enum.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Solmeren.Common.LegalActXml.Enumerations
{
    /// <summary>
    /// Słownik wartości logicznych.
    /// </summary> 
    [XmlType("wartosc-logiczna-typ")]
    [XmlAnnotation("Słownik wartości logicznych.")]
    public enum BooleanValues
    {
        /// <summary>
        /// Zero is the empty value and has no Description. False is 2, so the numbers do not follow
        /// the 0/1 rule for booleans.
        /// </summary>
        [XmlEnum(Name = "")]
        None = 0,

        [XmlEnum(Name = "tak")]
        [Description("tak")]
        True = 1,

        [XmlEnum(Name = "nie")]
        [Description("nie")]
        False = 2,
    }
}
