using System;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Xml
{
    /// <summary>
    /// A contract for elements that convert both ways between an object and an XElement, with a
    /// Value and paired read and write methods.
    /// </summary>
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public interface IXmlElementBase
    {
        /// <summary>
        /// Wartość elementu
        /// </summary>
        string Value { get; set; }

        /// <summary>
        /// Konwertuje element do elementu xml
        /// </summary>
        /// <returns></returns>
        XElement ToXml();

        /// <summary>
        /// Pobiera wartość z elementu xml
        /// </summary>
        /// <param name="xml"></param>
        void FromXml(XElement xml);

        /// <summary>
        /// Zamienia element xml na instancję klasy implementującej ten interfejs
        /// </summary>
        /// <returns></returns>
        XElement GetXml();

        /// <summary>
        /// Zamienia instancję klasy implementującej ten interfejs na element xml
        /// </summary>
        /// <param name="xml"></param>
        void SetXml(XElement xml);
    }
}
