using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Xml
{
    /// <summary>
    /// Base for schema attributes; the name is unqualified, with no namespace.
    /// </summary>
    public abstract class XmlAttributeBase : IXmlAttributeBase
    {
        public abstract string Name { get; }

        /// <summary>
        /// Wartość atrybutu
        /// </summary>
        public virtual string Value { get; set; }

        /// <summary>
        /// Konwertuje obiekt na atrybut XML
        /// </summary>
        /// <returns>Obiek XML</returns>
        public XAttribute ToAttribute()
        {
            // XAttribute throws on a null value, so Value must be set before this call.
            return new XAttribute(Name, Value);
        }

        /// <summary>
        /// Konwertuje istniejący atrybut XML do obiektu
        /// </summary>
        /// <param name="attribute">Obiek XML</param>
        public void FromAttribute(XAttribute attribute)
        {
            Value = attribute.Value;
        }
    }
}
