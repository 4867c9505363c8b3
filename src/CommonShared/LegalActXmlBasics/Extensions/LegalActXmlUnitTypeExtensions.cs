using System.Linq;
using CommonShared.LegalActXmlBasics.Attributes;
using CommonShared.LegalActXmlBasics.Enums;

namespace CommonShared.LegalActXmlBasics.Extensions
{
    /// <summary>
    /// Odczyt atrybutów jednostki: nazwy elementu XML i skrótu (np. "art.").
    /// </summary>
    public static class LegalActXmlUnitTypeExtensions
    {
        /// <summary>
        /// Nazwa elementu XML jednostki; pusty tekst, gdy jednostka nie ma własnego elementu.
        /// </summary>
        public static string GetXmlElementName(this LegalActXmlUnitType value)
        {
            var attribute = value.GetType().GetField(value.ToString())?.GetCustomAttributes(typeof(XmlElementName), false).Cast<XmlElementName>().FirstOrDefault();
            return attribute?.XmlElementNameAttribute ?? string.Empty;
        }

        /// <summary>
        /// Skrót jednostki; pusty tekst, gdy jednostka go nie ma.
        /// </summary>
        public static string GetShortName(this LegalActXmlUnitType value)
        {
            var attribute = value.GetType().GetField(value.ToString())?.GetCustomAttributes(typeof(ShortNameAttribute), false).Cast<ShortNameAttribute>().FirstOrDefault();
            return attribute?.ShortName ?? string.Empty;
        }
    }
}
