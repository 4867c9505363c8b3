/*
 * Keeps a list of mark statuses, each with a type, a time and a user, under the mark namespace.
 * Entries are appended by Add or, for older-format XML, by ImportPreviousVersionXml. That method
 * builds one MarkStatus per child element and lets it read its own attributes through LoadXml.
 */
namespace Solmeren.Zipx.Package.Properties.MarkElements
{
    using System;
    using System.Xml.Linq;
    using Solmeren.Common.Attributes;
    using Solmeren.Common.Extensions;
    using Solmeren.Common.LegalActXml;

    public class MarkStatuses : ZipxXmlBaseCollection<MarkStatus>
    {
        public MarkStatuses() { }

        /// <summary>
        /// Appends without any checks, so repeated types or times are kept in call order.
        /// </summary>
        public void Add(MarkStatusType type, DateTime when, string who) => this.list.Add(new MarkStatus { Type = type, When = when, Who = who });

        /// <summary>
        /// Unlike the other collections there is no null check, so a null element throws here.
        /// </summary>
        protected override void ImportPreviousVersionXml(XElement xml)
        {
            foreach (XElement elem in xml.Elements())
            {
                MarkStatus status = new MarkStatus();
                status.LoadXml(elem);
                this.list.Add(status);
            }
        }

        protected override XName N(string localName) => this.Get(localName, "mark");
    }

    public class MarkStatus : ZipxXmlBase
    {
        public MarkStatusType Type { get; set; }

        public DateTime When { get; set; }

        public string Who { get; set; }

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                // The "type" attribute holds the enum member's name, not its number.
                this.Type = (MarkStatusType)((typeof(MarkStatusType)).GetEnumByName(xml.Attribute("type").Value()));
                // The when attribute is parsed as an XmlDateTime, and only its Date value is
                // stored.
                this.When = new XmlDateTime(xml.Attribute("when").Value()).Date;
                this.Who = xml.Attribute("who").Value();
            }
        }

        protected override XName N(string localName) => this.Get(localName, "mark");
    }
}
