/*
 * Wraps an identifier's "typ" attribute as plain text, copied unchanged from and to XML through
 * the inherited Value.
 */
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
    public sealed class IdTypeAttribute : Solmeren.ArchivePackages.Xml.XmlAttributeBase
    {
        public const string NAME = "typ";
        public override string Name { get { return NAME; } }

        #region Konstruktory
        public IdTypeAttribute() { }

        public IdTypeAttribute(XAttribute attribute)
        {
            this.FromAttribute(attribute);
        }
        #endregion
    }
}
