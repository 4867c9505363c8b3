using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Xml
{
    /// <summary>
    /// A named attribute with a text value that can be turned into an XAttribute, declared in the
    /// Xml namespace.
    /// </summary>
    public interface IXmlAttributeBase
    {
        /// <summary>
        /// Nazwa atrybutu
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Wartość atrybutu
        /// </summary>
        string Value { get; set; }

        /// <summary>
        /// Konwertuje element do atrybutu xml
        /// </summary>
        /// <returns></returns>
        XAttribute ToAttribute();
    }
}
