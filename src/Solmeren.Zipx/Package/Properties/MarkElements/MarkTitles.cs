/*
 * Collects typed titles of a mark. Add appends a new title of the given type with no duplicate
 * check. ImportPreviousVersionXml loads each child element of the older XML form as a MarkTitle.
 */
namespace Solmeren.Zipx.Package.Properties.MarkElements
{
    using System.Xml.Linq;
    using Solmeren.Common.Attributes;
    using Solmeren.Common.Extensions;

    public class MarkTitles : ZipxXmlBaseCollection<MarkTitle>
    {
        public MarkTitles() { }

        /// <summary>
        /// Returns nothing, so unlike the other mark collections it cannot be chained.
        /// </summary>
        public void Add(MarkTitleType type, string title) => this.list.Add(new MarkTitle { Type = type, Title = title });

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                // Titles keep document order and are loaded through each MarkTitle's own LoadXml.
                foreach (XElement elem in xml.Elements())
                {
                    MarkTitle title = new MarkTitle();
                    title.LoadXml(elem);
                    this.list.Add(title);
                }
            }
        }

        protected override XName N(string localName) => this.Get(localName, "mark");
    }

    public class MarkTitle : ZipxXmlBase
    {
        public MarkTitleType Type { get; set; }

        public string Title { get; set; }

        protected override XName N(string localName) => this.Get(localName, "mark");
    }
}
