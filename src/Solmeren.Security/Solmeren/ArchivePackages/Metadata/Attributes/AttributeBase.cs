using Solmeren.ArchivePackages.Xml;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata.Attributes
{
    /// <summary>
    /// Bazowa klasa dla elementów atrybutów
    /// </summary>
    public abstract class AttributeBase : IAttributeBase
    {
        /// <summary>
        /// Nazwa atrybutu
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// Wartość atrybutu
        /// </summary>
        public virtual string Value { get; set; }

        /// <summary>
        /// Konwertuje element do atrybutu xml
        /// </summary>
        /// <returns></returns>
        public XAttribute ToAttribute()
        {
            // Name is a plain local name with no namespace. A null Value throws from XAttribute.
            return new XAttribute(Name, Value);
        }

        /// <summary>
        /// Pobiera wartość z atrybutu xml
        /// </summary>
        /// <param name="attribute"></param>
        public void FromAttribute(XAttribute attribute)
        {
            // A null attribute throws here.
            this.Value = attribute.Value;
        }
    }
}
