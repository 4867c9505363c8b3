/*
 * Keeps the status history of a MARK part: each MarkStatus records a status type, a time and a
 * user name. MarkStatuses builds entries through Add or by loading every child element of its XML
 * element.
 */
namespace Legislator.Zipx.Package.Properties.MarkElements
{
    using System;
    using System.Xml.Linq;

    public class MarkStatuses : ZipxXmlBaseCollection<MarkStatus>
    {
        public MarkStatuses()
            : base()
        {
        }

        /// <summary>
        /// Appends without looking for an existing entry of the same type, so one status type can
        /// appear several times.
        /// </summary>
        public void Add(MarkStatusType type, System.DateTime when, string who)
        {
            this.list.Add(new MarkStatus() { Type = type, When = when, Who = who });
        }

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            {
                foreach (var item in xml.Elements())
                {
                    var elem = new MarkStatus();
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

    public class MarkStatus : ZipxXmlBase
    {
        #region Properties

        public MarkStatusType Type { get; set; }

        public System.DateTime When { get; set; }

        public string Who { get; set; }

        #endregion
        #region ImportPreviousVersionXml

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                // Type and time are read without a fallback value, unlike the modification
                // entries, so the result for a missing attribute depends on GetEnumByName and
                // XmlDateTime.
                this.Type = (MarkStatusType)typeof(MarkStatusType).GetEnumByName(xml.Attribute("type").Value());
                this.When = new Common.Types.XmlDateTime(xml.Attribute("when").Value()).Date;
                this.Who = xml.Attribute("who").Value();
            }
        }

        #endregion
        #region N

        protected override XName N(string localName)
        {
            return Get(localName, "mark");
        }

        #endregion
    }
}
