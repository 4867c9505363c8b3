using System.Xml.Linq;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata
{
    /// <summary>
    /// Bazowy interfejs dla elementów odnoszących się do metadanych
    /// </summary>
    public interface IElementBase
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
