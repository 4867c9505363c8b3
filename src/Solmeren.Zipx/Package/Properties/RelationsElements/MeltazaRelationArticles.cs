using System.Xml.Linq;
using Solmeren.Zipx.Extensions;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    /// <summary>
    /// Collection of MeltazaRelationArticle items, with element names in the "external" namespace.
    /// </summary>
    internal sealed class MeltazaRelationArticles
        : ZipxXmlBaseCollection<MeltazaRelationArticle>
    {
        public MeltazaRelationArticles()
        {
        }

        protected override void ImportPreviousVersionXml(XElement xml)
        {

        }

        protected override XName N(string localName)
        {
            return this.Get(localName, "external");
        }
    }
}
