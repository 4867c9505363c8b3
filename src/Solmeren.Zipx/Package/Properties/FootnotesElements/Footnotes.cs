/*
 * Holds a package's footnotes as a list of Footnote items and marks them as a main element. Items
 * are added through the Add overloads or, for older-format XML, through ImportPreviousVersionXml,
 * which reads the root id and then loads each child element as a Footnote. Lookups go either by
 * id, ignoring case and the Footnote URL prefix, or by exact tab name.
 */
namespace Solmeren.Zipx.Package.Properties.FootnotesElements
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using Solmeren.Common.Attributes;
    using Solmeren.Common.Extensions;

    public class Footnotes : ZipxXmlBaseCollection<Footnote>
    {
        [PropertyVisibility(false)]
        protected override bool IsMainElement => true;

        public Footnotes() { }

        public Footnotes(XElement xml) : base(xml) { }

        public Footnotes Add(string id, string tabName, string text)
        {
            this.list.Add(new Footnote { Id = id, TabName = tabName, Text = text });
            return this;
        }

        public Footnotes Add(Footnote item)
        {
            // Null items are skipped, not added.
            if (item.IsNotNull()) this.list.Add(item);
            return this;
        }

        public Footnote GetById(string id)
        {
            // The prefix is removed wherever it appears and the rest is lowercased, so the URL
            // prefix followed by "FN1" matches a stored id "fn1".
            string idclean = id.Replace(Footnote.URL_PREFIX, "").ToLower();
            IEnumerable<Footnote> results = this.list.Where(zz => zz.Id.ToLower() == idclean);
            // Count() re-runs the query against the list each time it is called.
            if (results.IsNotNull() && results.Count() > 0)
            {
                if (results.Count() > 1)
                {
                    Footnote[] toDel = results.ToArray();
                    // Walks backwards and stops before index 0, so the first match is kept and
                    // returned.
                    for (int i = toDel.Length - 1; i > 0; i--) this.list.Remove(toDel[i]);
                }
                // results is a lazy query, so First re-runs it on the pruned list and returns the
                // single match that was kept.
                return results.First();
            }
            return null;
        }

        /// <summary>
        /// The match is exact and case-sensitive. A new list is returned, which is empty when
        /// nothing matches.
        /// </summary>
        public List<Footnote> GetByTabName(string tabName) => this.list.Where(zz => zz.TabName == tabName).ToList();

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                // The collection's own id comes from the root element before the children are
                // loaded.
                this.Id = xml.Attribute("id").Value();
                foreach (XElement elem in xml.Elements())
                {
                    Footnote footnote = new Footnote();
                    footnote.LoadXml(elem);
                    this.list.Add(footnote);
                }
            }
        }

        protected override XName N(string localName) => this.Get(localName, "footnotes");
    }
}
