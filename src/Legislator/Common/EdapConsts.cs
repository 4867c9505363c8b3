/*
 * Builds XML names and an empty temporary "temp" element, all in one fixed namespace. Each
 * GetTemporaryXml call returns a new element.
 */
using System.Xml.Linq;

namespace Legislator.Common
{
    public class EdapConsts
    {
        public const string NAMESPACE = "http://www.crd.gov.pl/xml/schematy/edap/2010/01/02";
        EdapConsts() { }


        public static XName N(string localName)
        {
            return XName.Get(localName, NAMESPACE);
        }

        public static XElement GetTemporaryXml()
        {
            return new XElement(N("temp"));
        }
    }
}
