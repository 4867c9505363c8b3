/*
 * Leaf element named "wielkość" in the metadata namespace, with no attributes or children of its
 * own. It has no string constructor, so it is built either empty or from an XElement.
 */
using Solmeren.ArchivePackages.Xml;
using System;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public sealed class LengthElement : XmlElementBase
    {
        public const string NAME = "wielkość";

        public override string Name { get { return NAME; } }

        public override string Namespace { get { return "http://www.melberel.gov.pl/standardy/ndap"; } }

        public LengthElement() { }

        public LengthElement(XElement xml) : this() => SetXml(xml);
    }
}
