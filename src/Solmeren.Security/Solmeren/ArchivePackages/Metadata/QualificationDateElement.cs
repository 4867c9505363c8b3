/*
 * Leaf "data" element used as the required Date child of QualificationElement. It shares its local
 * name with the dates Metadata scans for, but Metadata reads only its own direct children, so the
 * two sets do not mix.
 */
using Solmeren.ArchivePackages.Xml;
using System;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
    [Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
    public class QualificationDateElement : XmlElementBase
    {
        public const string NAME = "data";

        public override string Name
        {
            get
            {
                return NAME;
            }
        }

        public override string Namespace { get { return "http://www.melberel.gov.pl/standardy/ndap"; } }

        public QualificationDateElement() { }

        public QualificationDateElement(XElement xml) : this() => SetXml(xml);
    }
}
