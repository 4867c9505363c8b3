/*
 * Text alignment options with Polish labels and XmlEnum texts used when the type is written to
 * XML.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace CommonShared.Enumerations
{
    [XmlType("wyrownanie-tekstu-typ")]
    public enum TextAlignment
    {
        [Description("domyślnie")]
        [XmlEnum("domyslne")]
        Default = 0,

        [Description("do lewej")]
        [XmlEnum("do-lewej")]
        Left = 1,

        [Description("wyśrodkowany")]
        [XmlEnum("wysrodkowane")]
        Center = 2,

        [Description("do prawej")]
        [XmlEnum("do-prawej")]
        Right = 3,

        [Description("wyjustowany")]
        [XmlEnum("wyjustowane")]
        Justify = 4,

        /// <summary>
        /// None is -1, below Default (0), and serializes as an empty string, so an empty XML value
        /// reads back as None.
        /// </summary>
        [Description("")]
        [XmlEnum("")]
        None = -1,
    }
}
