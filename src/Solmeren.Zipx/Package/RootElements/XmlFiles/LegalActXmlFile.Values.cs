using System;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.RootElements.XmlFiles
{
    internal partial class LegalActXmlFile
    {
        /// <summary>
        /// Keeps the act element, and a copy that declares its namespace on the root element.
        /// </summary>
        private void SetValues(XElement xml)
        {
            XmlDocument = xml;
            XmlDocumentWithNamespace = new XElement(xml);
            if (xml.Name.NamespaceName.IsNotNullOrEmpty() && XmlDocumentWithNamespace.Attribute("xmlns") == null)
            {
                XmlDocumentWithNamespace.SetAttributeValue("xmlns", xml.Name.NamespaceName);
            }
        }
    }
}
