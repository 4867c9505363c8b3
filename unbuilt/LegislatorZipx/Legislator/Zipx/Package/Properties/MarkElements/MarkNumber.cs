/*
 * One number of a legal act together with its kind. A new number is of the Default kind; loading
 * takes the text from the element and the kind from its type attribute, falling back to Default.
 */
namespace Legislator.Zipx.Package.Properties.MarkElements
{
    using System;
    using System.Xml.Linq;

    public class MarkNumber : ZipxXmlBase
    {
        public MarkNumberType Type { get; set; }

        public string Number { get; set; }

        public MarkNumber()
        {
            Type = MarkNumberType.Default;
        }

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                Number = xml.Value();
                Type = (MarkNumberType)typeof(MarkNumberType).GetEnumByName(xml.Attribute("type").Value("Default"));
            }
        }

        protected override XName N(string localName)
        {
            return Get(localName, "mark");
        }
    }
}
