/*
 * Records modifications as a list of who, when and whether the entry is the creation. Add appends
 * an entry and returns the collection for chaining. GetCreator prefers the entry flagged as first
 * and falls back to the earliest stored one. Each MarkModification reads the first, when and who
 * attributes from the older XML form, with defaults when the first two are absent.
 */
namespace Solmeren.Zipx.Package.Properties.MarkElements
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Xml.Linq;
    using Solmeren.Common.Attributes;
    using Solmeren.Common.Extensions;
    using Solmeren.Common.LegalActXml;

    public class MarkModifications : ZipxXmlBaseCollection<MarkModification>
    {
        public MarkModifications() { }

        public MarkModifications Add(Boolean isFirst, DateTime when, string who)
        {
            this.list.Add(new MarkModification { IsFirst = isFirst, When = when, Who = who });
            return this;
        }

        /// <summary>
        /// With no IsFirst entry the first entry in list order is treated as the creator; on an
        /// empty collection both lookups find nothing and null is returned.
        /// </summary>
        public MarkModification GetCreator()
        {
            MarkModification creator = this.Where(x => x.IsFirst).FirstOrDefault();
            if (creator.IsNull()) creator = this.FirstOrDefault();
            return creator;
        }

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                // Entries keep document order, which is the order GetCreator falls back on.
                foreach (XElement elem in xml.Elements())
                {
                    MarkModification modification = new MarkModification();
                    modification.LoadXml(elem);
                    this.list.Add(modification);
                }
            }
        }

        protected override XName N(string localName) => this.Get(localName, "mark");
    }

    public class MarkModification : ZipxXmlBase
    {
        [Description("Utworzenie")]
        public Boolean IsFirst { get; set; }

        [Description("Data modyfikacji")]
        public DateTime When { get; set; }

        [Description("Użytkownik")]
        public string Who { get; set; }

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                // A missing first attribute is read as "false", so the entry counts as a plain
                // modification.
                this.IsFirst = xml.Attribute("first").Value("false").ToBool();
                // A missing when attribute falls back to the current time, formatted through
                // XmlDateTime and then parsed back into a date.
                this.When = new XmlDateTime(xml.Attribute("when").Value(new XmlDateTime(DateTime.Now, false).Value)).Date;
                this.Who = xml.Attribute("who").Value();
            }
        }

        protected override XName N(string localName) => this.Get(localName, "mark");
    }
}
