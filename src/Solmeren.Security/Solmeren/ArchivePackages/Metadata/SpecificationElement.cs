/*
 * Leaf "specyfikacja" element, read and written as the optional Specification child of
 * FormatElement, whose parser finds it through this class's NAME constant. It overrides only Name
 * and Namespace.
 */
using Solmeren.ArchivePackages.Xml;
using System;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public sealed class SpecificationElement : XmlElementBase
    {
        public const string NAME = "specyfikacja";

        public override string Name
        {
            get
            {
                return NAME;
            }
        }

        public override string Namespace { get { return "http://www.melberel.gov.pl/standardy/ndap"; } }

        public SpecificationElement() { }

        public SpecificationElement(XElement xml) : this() => SetXml(xml);
    }
}
