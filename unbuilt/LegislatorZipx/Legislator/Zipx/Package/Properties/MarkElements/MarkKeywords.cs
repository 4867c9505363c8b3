/*
 * Models a keyword tree for the MARK part: each MarkKeyword carries a GUID, a text and an optional
 * nested MarkKeywords collection. Loading recurses through nested keywords elements. Add refuses a
 * second keyword with a GUID already present on the same level.
 */
namespace Legislator.Zipx.Package.Properties.MarkElements
{
    using System;
    using System.Linq;
    using System.Xml.Linq;

    public class MarkKeywords : ZipxXmlBaseCollection<MarkKeyword>
    {
        public MarkKeywords()
            : base()
        {
        }

        /// <summary>
        /// For a GUID that is already present, the existing keyword is returned unchanged and the
        /// given text and child keywords are ignored.
        /// </summary>
        public MarkKeyword Add(Guid guid, string text, MarkKeywords keywords)
        {
            if (!this.KeywordExists(guid))
            {
                var key = new MarkKeyword() { Guid = guid, Keywords = keywords, Text = text };
                this.list.Add(key);
                return key;
            }

            return this.list.Where(x => x.Guid == guid).FirstOrDefault();
        }

        public bool KeywordExists(Guid guid)
        {
            return this.list.IsNotNull() && this.list.Count > 0 && this.list.Where(x => x.Guid == guid).Count() > 0;
        }

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                // Every child element becomes a keyword, without the duplicate check that Add
                // makes.
                foreach (var item in xml.Elements())
                {
                    var elem = new MarkKeyword();
                    elem.LoadXml(item);
                    this.list.Add(elem);
                }
            }
        }

        protected override XName N(string localName)
        {
            return Get(localName, "mark");
        }
    }

    public class MarkKeyword : ZipxXmlBase
    {
        public Guid Guid { get; set; }

        public string Text { get; set; }

        public MarkKeywords Keywords { get; set; }

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                // An id that is not a GUID string makes the Guid constructor throw.
                Guid = new Guid(xml.Attribute("id").Value());
                Text = xml.GetChildElement("text").Value();
                // Keywords stays null when no nested keywords element is present.
                if (xml.GetChildElement("keywords") != null)
                {
                    this.Keywords = new MarkKeywords();
                    this.Keywords.LoadXml(xml.GetChildElement("keywords"));
                }
            }
        }

        protected override System.Xml.Linq.XName N(string localName)
        {
            return Get(localName, "mark");
        }
    }
}
