/*
 * Holds a legislative body's name in nominative and genitive forms, both empty by default, and
 * reads them from previous-version XML attributes. IsEmpty is true only when both forms are null
 * or empty, and it is hidden from property display.
 */
using System.Xml.Linq;
using Solmeren.Common.Attributes;
using Solmeren.Zipx.Xml;

namespace Solmeren.Zipx.Package.Properties.AmendmentElements
{
    public class AmendmentsLegislativeBody : ZipxXmlBase
    {
        public const string LEGISLATIVE_BODY = "legislative-body";
        private const string NOMINATIVE = "nominative";
        private const string GENETIVE = "genetive";
        public string Nominative { get; set; }
        public string Genetive { get; set; }

        [PropertyVisibility(false)]
        public bool IsEmpty => string.IsNullOrEmpty(Nominative) && string.IsNullOrEmpty(Genetive);

        public AmendmentsLegislativeBody()
        {
            Nominative = string.Empty;
            Genetive = string.Empty;
        }

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                Nominative = xml.Attribute(NOMINATIVE).Value();
                Genetive = xml.Attribute(GENETIVE).Value();
            }
        }

        protected override XName N(string localName)
        {
            return Get(localName, "amendments");
        }
    }
}
