/*
 * Defines the EDAP schema namespace strings and builds XNames from local names, in the 2010 EDAP
 * namespace (N) or the XHTML namespace (H).
 */
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.RootElements.Common
{
    public static class NamespaceHelper
    {
        public static string[] NamespaceTable
        {
            // The current EDAP namespace comes first, then the 2009 one, then the old one. Each
            // get returns a new array, so a caller cannot change a shared copy.
            get { return new[] { EDAP_NAMESPACE, EDAP_NAMESPACE_2009, EDAP_NAMESPACE_OLD }; }
        }

        public const string EDAP_NAMESPACE_OLD = "http://www.crd.melberel.gov.pl/repo/";
        public const string EDAP_NAMESPACE_2009 = "http://www.crd.gov.pl/xml/schematy/edap/2009/01/01";
        public const string EDAP_NAMESPACE = "http://www.crd.gov.pl/xml/schematy/edap/2010/01/02";
        public const string EDAP_NAMESPACE_INITIALS = "http://www.crd.gov.pl/xml/schematy/edap/2010/01/02#Initials";
        public const string GENERATE_ID = @"GenerateId()";

        internal static XName H(string localName)
        {
            return XName.Get(localName, "http://www.w3.org/1999/xhtml");
        }

        public static XName N(string localName)
        {
            return XName.Get(localName, NamespaceHelper.EDAP_NAMESPACE);
        }
    }
}
