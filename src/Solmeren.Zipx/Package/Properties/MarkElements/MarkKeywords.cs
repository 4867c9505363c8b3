/*
 * Keeps a collection of keywords keyed by Guid, each with text and its own nested MarkKeywords
 * collection. Add looks the Guid up with KeywordExists, so adding an existing Guid returns the
 * stored entry instead of a second one. ImportPreviousVersionXml loads each child element as a
 * keyword without that check.
 */
namespace Solmeren.Zipx.Package.Properties.MarkElements
{
    using System;
    using System.Linq;
    using System.Xml.Linq;
    using Solmeren.Common.Attributes;
    using Solmeren.Common.Extensions;

    public class MarkKeywords : ZipxXmlBaseCollection<MarkKeyword>
    {
        public MarkKeywords() { }

        /// <summary>
        /// An existing entry is returned unchanged: the text and keywords passed in are ignored for
        /// a Guid already present.
        /// </summary>
        public MarkKeyword Add(Guid guid, string text, MarkKeywords keywords)
        {
            if (!this.KeywordExists(guid))
            {
                MarkKeyword item = new MarkKeyword { Guid = guid, Keywords = keywords, Text = text };
                this.list.Add(item);
                return item;
            }
            return this.list.Where(x => x.Guid == guid).FirstOrDefault();
        }

        /// <summary>
        /// Returns false when the list is null or empty, so Add on a new collection always creates
        /// the item.
        /// </summary>
        public bool KeywordExists(Guid guid) => this.list.IsNotNull() && this.list.Count > 0 && this.list.Where(x => x.Guid == guid).Count() > 0;

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                // Each child element becomes one keyword, in document order; duplicate Guids in
                // the XML are all kept.
                foreach (XElement elem in xml.Elements())
                {
                    MarkKeyword keyword = new MarkKeyword();
                    keyword.LoadXml(elem);
                    this.list.Add(keyword);
                }
            }
        }

        protected override XName N(string localName) => this.Get(localName, "mark");
    }

    public class MarkKeyword : ZipxXmlBase
    {
        public Guid Guid { get; set; }

        public string Text { get; set; }

        public MarkKeywords Keywords { get; set; }

        protected override XName N(string localName) => this.Get(localName, "mark");
    }
}
