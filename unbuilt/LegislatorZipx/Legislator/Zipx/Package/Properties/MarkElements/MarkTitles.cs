/*
 * Keeps the titles of a document as MarkTitle entries. Each entry is a text with a MarkTitleType
 * saying whether it was filled in automatically or by journal editors. Titles come from Add or, on
 * loading, from every child element.
 */
namespace Legislator.Zipx.Package.Properties.MarkElements
{
    using System;
    using System.Xml.Linq;

    public class MarkTitles : ZipxXmlBaseCollection<MarkTitle>
    {
        public MarkTitles()
            : base()
        {
        }

        public void Add(MarkTitleType type, string title)
        {
            this.list.Add(new MarkTitle() { Type = type, Title = title });
        }

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                foreach (var item in xml.Elements())
                {
                    var elem = new MarkTitle();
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

    public class MarkTitle : ZipxXmlBase
    {
        public MarkTitleType Type { get; set; }

        public string Title { get; set; }

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                Title = xml.Value();
                // The title text is the element's own content, and a missing type attribute falls
                // back to the name auto.
                Type = (MarkTitleType)typeof(MarkTitleType).GetEnumByName(xml.Attribute("type").Value("auto"));
            }
        }

        protected override System.Xml.Linq.XName N(string localName)
        {
            return Get(localName, "mark");
        }
    }
}
