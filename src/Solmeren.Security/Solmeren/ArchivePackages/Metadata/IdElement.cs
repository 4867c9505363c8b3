/*
 * Leaf "id" element holding a text value plus a "typ" attribute kept in Type. The attribute is
 * read from an XElement and written back through Attributes.
 */
using Solmeren.ArchivePackages.Xml;
using System;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public sealed class IdElement : XmlElementBase
    {
        public const string NAME = "id";

        public override string Name
        {
            get
            {
                return NAME;
            }
        }

        public override string Namespace { get { return "http://www.melberel.gov.pl/standardy/ndap"; } }

        public IdTypeAttribute Type { get; set; }

        public IdElement() { }

        public IdElement(string value) : base(value) { }

        public IdElement(XElement xml) : this() => SetXml(xml);

        /// <summary>
        /// Type is added even when it is null; this override writes no other attribute.
        /// </summary>
        protected override void SetAttributes() => Attributes.Add(Type);

        /// <summary>
        /// The lookup uses the plain name "typ" with no namespace. An XML element can hold at most
        /// one attribute of a given name, so FirstOrDefault returns that attribute or null.
        /// </summary>
        protected override void SetAttributes(XElement xml)
        {
            var xAttribute = xml.Attributes("typ")
                .Select(x => x)
                .FirstOrDefault();

            if (xAttribute != null)
                Type = new IdTypeAttribute(xAttribute);
        }
    }
}
