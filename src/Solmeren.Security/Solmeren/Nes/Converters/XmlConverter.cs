/*
 * Serializes a Document with XmlSerializer into text and parses it back as an XElement.
 */
using System.IO;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Solmeren.Nes.Converters
{
    /// <summary>Writes a NES metadata record as its NDAP XML.</summary>
    public class XmlConverter
    {
        public XElement GetXml(Document document)
        {
            var namespaces = new XmlSerializerNamespaces();
            // NDAP becomes the default namespace, and passing this set keeps the xsi and xsd
            // declarations out.
            namespaces.Add(string.Empty, Document.NAMESPACE);
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(Document)).Serialize(writer, document, namespaces);
                return XElement.Parse(writer.ToString());
            }
        }
    }
}
