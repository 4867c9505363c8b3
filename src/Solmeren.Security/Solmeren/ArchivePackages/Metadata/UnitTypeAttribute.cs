/*
 * Wraps the "jednostka" attribute as plain text; the name is returned directly rather than through
 * a NAME constant.
 */
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
    public sealed class UnitTypeAttribute : Solmeren.ArchivePackages.Xml.XmlAttributeBase
    {
        public override string Name { get { return "jednostka"; } }

        #region Konstruktory
        public UnitTypeAttribute() { }

        public UnitTypeAttribute(XAttribute attribute)
        {
            this.FromAttribute(attribute);
        }
        #endregion
    }
}
