/*
 * Keeps the modification history of a MARK part as MarkModification entries, each with a
 * first-creation flag, a time and a user name. Add appends one entry and returns the collection
 * itself, which lets a new history be built in one expression. Loading turns every child element
 * into an entry.
 */
namespace Legislator.Zipx.Package.Properties.MarkElements
{
    using System;
    using System.Xml.Linq;

    public class MarkModifications : ZipxXmlBaseCollection<MarkModification>
    {
        public MarkModifications()
            : base()
        {
        }

        public MarkModifications Add(bool isFirst, DateTime when, string who)
        {
            this.list.Add(new MarkModification() { IsFirst = isFirst, When = when, Who = who });

            return this;
        }

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                foreach (var item in xml.Elements())
                {
                    var elem = new MarkModification();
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

    public class MarkModification : ZipxXmlBase
    {
        #region Properties

        /// <summary>
        /// The Description attributes give Polish display labels for these properties.
        /// </summary>
        [System.ComponentModel.Description("Utworzenie")]
        public bool IsFirst { get; set; }

        [System.ComponentModel.Description("Data modyfikacji")]
        public System.DateTime When { get; set; }

        [System.ComponentModel.Description("Użytkownik")]
        public string Who { get; set; }

        #endregion
        #region ImportPreviousVersionXml

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                // A missing first attribute reads as false.
                this.IsFirst = xml.Attribute("first").Value("false").ToBool();
                // A missing when attribute falls back to the current time, which is formatted by
                // XmlDateTime and then parsed again.
                this.When = new Common.Types.XmlDateTime(xml.Attribute("when").Value(new Common.Types.XmlDateTime(System.DateTime.Now).Value)).Date;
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
