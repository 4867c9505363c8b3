/*
 * Leaf "nazwa" element in the metadata namespace. It carries only a text value and can be built
 * empty, from a string, or from an XElement through SetXml.
 */
using Solmeren.ArchivePackages.Xml;
using System;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public sealed class NameElement : XmlElementBase
    {
        public const string NAME = "nazwa";

        public override string Name
        {
            get
            {
                return NAME;
            }
        }

        public override string Namespace { get { return "http://www.melberel.gov.pl/standardy/ndap"; } }

        public NameElement() { }

        /// <summary>
        /// The string goes to the XmlElementBase constructor as it is, with no validation here.
        /// </summary>
        public NameElement(string value) : base(value) { }

        public NameElement(XElement xml) : this() => SetXml(xml);
    }
}
