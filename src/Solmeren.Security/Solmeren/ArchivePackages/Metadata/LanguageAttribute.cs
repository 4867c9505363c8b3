/*
 * Wraps the "jezyk" attribute as plain text, taking its Value unchanged from an XAttribute and
 * writing it back the same way.
 */
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
    public sealed class LanguageAttribute : Solmeren.ArchivePackages.Xml.XmlAttributeBase
    {
        public const string NAME = "jezyk";
        public override string Name { get { return NAME; } }

        #region Konstruktory
        public LanguageAttribute() { }

        public LanguageAttribute(XAttribute attribute)
        {
            this.FromAttribute(attribute);
        }
        #endregion
    }
}
