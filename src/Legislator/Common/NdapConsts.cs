/*
 * Builds XML names and an empty temporary "temp" element in one fixed namespace, in the same shape
 * as EdapConsts.
 */
using System.Xml.Linq;

namespace Legislator.Common
{
    public class NdapConsts
    {
        public const string NAMESPACE = "http://www.melberel.gov.pl/standardy/ndap";
        NdapConsts() { }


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
