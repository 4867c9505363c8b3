/*
 * Builds the skeleton of a legal-act XML document: a root element named after the act type, with
 * fixed project attributes, followed by the metric element and a fixed legal-basis text. Every
 * element is created through N, so all of them share one XML namespace.
 */
using GALRIZO.BestiaPlugin.Enums;
using EnumerationsXML = GALRIZO.BestiaPlugin.Enums.EnumerationsXML;
using GALRIZO.BestiaPlugin.Model.ZipxXML;
using GALRIZO.BestiaPlugin.Utils;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Service.VelvenexXMLElements
{
    public class VELVENEXElementGenerator
    {
        const string xmlnsNamespace = "http://www.crd.gov.pl/xml/schematy/edap/2010/01/02";
        public const string PROJECT = "projekt";

        /// <summary>
        /// All element names in these classes go through this method. An element made with a plain
        /// string name would fall outside the namespace and would not match its siblings.
        /// </summary>
        public static XName N(string localName) =>
   XName.Get(localName, xmlnsNamespace);

        /// <summary>
        /// The order of the Add calls sets the child order: metric first, then the legal basis.
        /// </summary>
        public XElement GetDocumentTemplete(ILegalActMetric metric)
        {

            XElement root = GenerateRootElement(metric);
            root.Add(GetMetric(metric));
            root.Add(GetLegalBase());
            return root;
        }
        public XElement GenerateRootElement( ILegalActMetric metrica)
        {
            // The root's element name is the value GetEnumMember gives for the act type, so the
            // act type decides the document's root tag.
            XElement element = new XElement(N(metrica.ActType.GetEnumMember()));
            element.Add(CreateXAttribute.GetAnnulledAttribute(EnumerationsXML.BooleanValues.False));
            element.Add(CreateXAttribute.GetStatusAttribute(PROJECT));
            element.Add(CreateXAttribute.GetVisibilityAttribute(EnumerationsXML.BooleanValues.True));
            // The root reuses the metric's ID, while the metric element and its nested body
            // receive freshly generated ids.
            element.Add(CreateXAttribute.GetIdAttribute(metrica.ID));
            return element;
        }
        public XElement GetMetric(ILegalActMetric metrica)
        {
            VelvenexXmlMetric velvenexXmlMetric = new VelvenexXmlMetric();
            return velvenexXmlMetric.GetXMl(metrica);
        }
        public XElement GetLegalBase()
        {
            XElement element = new XElement(N("podstawa-prawna"), "Na podstawie art.\u00A018\u00A0ust.\u00A02\u00A0pkt.\u00A04, pkt\u00A09\u00A0lit. „c” i\u00A0lit. „d”, pkt\u00A010, art.\u00A051\u00A0ust.\u00A01\u00A0ustawy z\u00A0dnia 8\u00A0marca 1990\u00A0r. o\u00A0samorządzie gminnym i\u00A0art.\u00A0212, 214, 222, 235, 236, 237, 264\u00A0ust.\u00A03\u00A0ustawy z\u00A0dnia 27\u00A0sierpnia 2009\u00A0r. o\u00A0finansach publicznych, uchwala się, co następuje:");
            return element;
        }
        /// <summary>
        /// Example: unitName "x", nr "2" and value "text" give an element x in the namespace, with
        /// text "text" and attribute nr="2".
        /// </summary>
        public XElement GetVelvenexUnitElement(string unitName, string nr, string value)
        {
            XElement element = new XElement(N(unitName), value, CreateXAttribute.GetNumberAttribute(nr));
            return element;

        }
    }
}
