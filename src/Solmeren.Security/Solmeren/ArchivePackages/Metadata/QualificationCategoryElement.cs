/*
 * Leaf "kategoria" element used as the required Category child of QualificationElement. It
 * overrides only Name and Namespace and can be built empty or from an XElement.
 */
using Solmeren.ArchivePackages.Xml;
using System;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public class QualificationCategoryElement : XmlElementBase
    {
        public const string NAME = "kategoria";

        public override string Name
        {
            get
            {
                return NAME;
            }
        }

        public override string Namespace { get { return "http://www.melberel.gov.pl/standardy/ndap"; } }

        public QualificationCategoryElement() { }

        public QualificationCategoryElement(XElement xml) : this() => SetXml(xml);
    }
}
