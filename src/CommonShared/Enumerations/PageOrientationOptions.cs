/*
 * Page orientation for XML serialization: XmlType names the type, and each member's XmlEnum text
 * is what gets written.
 */
using CommonShared.Attributes;
using System.ComponentModel;
using System.Xml.Serialization;

namespace CommonShared.Enumerations
{
    [XmlType("orientacja-strony-typ")]
    public enum PageOrientationOptions
    {
        [Description("Pionowa")]
        [ElementName("pionowa", TextAlignment.Default)]
        [XmlEnum("pionowa")]
        Portrait = 0,

        [Description("Pozioma")]
        [ElementName("pozioma", TextAlignment.Default)]
        [XmlEnum("pozioma")]
        Landscape = 1,

        /// <summary>
        /// None serializes as an empty string, so an empty XML value reads back as None.
        /// </summary>
        [XmlEnum("")]
        [ElementName("", TextAlignment.Default)]
        [Description("")]
        None = 2
    }
}
