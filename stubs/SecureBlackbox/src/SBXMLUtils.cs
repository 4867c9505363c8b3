// Stand-in for the SecureBlackbox unit SBXMLUtils: finding an element by the Id a local URI names.
using SBXMLCore;
using SBXMLDefs;

namespace SBXMLUtils
{
    public static class __Global
    {
        /// <summary>"#abc" gives "abc"; a URI that is not local gives an empty string.</summary>
        public static string ExtractIdFromLocalURI(string uri)
        {
            return uri != null && uri.StartsWith("#") ? uri.Substring(1) : string.Empty;
        }

        public static TElXMLDOMElement FindElementById(TElXMLDOMElement root, string id)
        {
            return (TElXMLDOMElement)TElXMLDOMNode.Wrap(Algorithms.FindById(root.Node, id));
        }
    }
}
