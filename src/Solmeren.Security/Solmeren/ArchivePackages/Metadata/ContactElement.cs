/*
 * Maps the "kontakt" element of the ndap metadata namespace to an object whose only attribute,
 * "typ", is held as a ContactTypeAttribute; the inherited base reads and writes its text value.
 */
using Solmeren.ArchivePackages.Xml;
using System;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public sealed class ContactElement : XmlElementBase
    {
        public const string NAME = "kontakt";
        public override string Name { get { return NAME; } }
        public override string Namespace { get { return "http://www.melberel.gov.pl/standardy/ndap"; } }

        /// <summary>
        /// Atrybut - typ kontaktu
        /// </summary>
        public ContactTypeAttribute Type { get; set; }

        #region Konstruktory
        public ContactElement() : base() { }

        public ContactElement(string value) : base(value) { }

        public ContactElement(XElement xml) : this()
        {
            base.SetXml(xml);
        }
        #endregion

        #region XML
        /// <summary>
        /// ToXml calls this, so Type is added to the attribute list each time the element is
        /// serialized.
        /// </summary>
        protected override void SetAttributes()
        {
            this.Attributes.Add(this.Type);
        }

        protected override void SetAttributes(XElement xml)
        {
            // Takes the first attribute named "typ" with no namespace; when none is found, Type
            // keeps its current value.
            XAttribute typeXml = xml.Attributes(ContactTypeAttribute.NAME).Select(x => x).FirstOrDefault();
            if (typeXml!=null)
	        {
		        this.Type = new ContactTypeAttribute(typeXml);
	        }
        }
        #endregion
    }

}
