using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata.Attributes
{
    /// <summary>
    /// A named attribute with a text value that can be turned into an XAttribute.
    /// </summary>
    public interface IAttributeBase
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
