/*
 * Reads an act's metadata from XML into a LegalActMark. Both public overloads end in the XElement
 * one. It takes the first mark element and the first legal-basis element found below the root. It
 * fills the mark from the mark's attributes and title, then sets Basis from the basis element's
 * text. Element names are qualified with NAMESPACE through Name, while attributes are read by bare
 * names. The act type comes from the injected type provider.
 */
namespace Solmeren.Domain.LegalActs.ActXml
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Solmeren.Domain.LegalActs.Consts;
    using Solmeren.Domain.LegalActs.Model;
    using Solmeren.Domain.LegalActs.Providers;

    using CommonShared;

    using System.Xml;

    using System.Xml.Linq;

    public class ActXmlReader : IActXmlReader
    {
        private ILegalActTypeProvider _legalActTypeProvider;

        public ActXmlReader(ILegalActTypeProvider legalActTypeProvider)
        {
            if (legalActTypeProvider == null)
                throw new ArgumentNullException("legalActTypeProvider");

            _legalActTypeProvider = legalActTypeProvider;
        }

        /// <summary>
        /// Applied only to element lookups, so attributes in the XML must carry no namespace to be
        /// found.
        /// </summary>
        private static readonly XNamespace NAMESPACE = "http://www.crd.gov.pl/xml/schematy/edap/2010/01/02";

        public ILegalActMark GetMarkByActXml(string filePath)
        {
            // Load throws for an unreadable file or malformed XML, and nothing here catches it.
            XElement xml = XElement.Load(filePath);

            ILegalActMark legalActMark = GetMarkByActXml(xml);

            return legalActMark;
        }

        public ILegalActMark GetMarkByActXml(XElement xml)
        { 
            // Descendants skips xml itself, so a document whose root is the mark element yields no
            // mark.
            XElement xMark = GetMarkXElement(xml);
            LegalActMark legalActMark = GetMarkByMarkXElement(xMark);

            XElement xBasis = GetBasisXElement(xml);
            legalActMark.Basis = GetXElementValue(xBasis);

            return legalActMark;
        }

        private LegalActMark GetMarkByMarkXElement(XElement xMark)
        {
            if (xMark.IsNull())
                throw new Exception("Nie znaleziono metryki aktu w pliku xml");

            XAttribute xTypeDescription = xMark.Attribute(XNames.TYPE_DESCRIPTION);

            // Without the type-description attribute no mark is built and an exception is thrown;
            // the attribute's text goes to the provider unchanged.
            if (xTypeDescription.IsNotNull())
            {
                string typeDescription = xTypeDescription.Value;
                
                ILegalActType type = _legalActTypeProvider.GetBy(typeDescription);
                
                var mark = new LegalActMark(type);
                
                mark.LegislativeBodyNominative = GetAttributeValue(xMark, XNames.LEGISLATIVE_BODY_NOMINATIVE);
                mark.LegislativeBodyGenitive = GetAttributeValue(xMark, XNames.LEGISLATIVE_BODY_GENITIVE);
                mark.Number = GetAttributeValue(xMark, XNames.NUMBER);

                string date = GetAttributeValue(xMark, XNames.DATE);
                // An absent or empty date leaves Date null. Otherwise DateTime.TryParse with the
                // current culture decides, and a failed parse also gives null instead of an error.
                if (date.IsNotNullOrEmpty())
                {
                    DateTime dateTime;
                    bool parsedSuccess = DateTime.TryParse(date, out dateTime);
                    mark.Date = parsedSuccess ? dateTime : (DateTime?)null;
                }

                // Searched only inside the mark, taking the first title at any depth.
                XElement xSubject = xMark.Descendants(Name(XNames.TITLE)).FirstOrDefault();
                mark.Subject = GetXElementValue(xSubject);

                return mark;
            }

            throw new Exception("Nie znaleziono typu aktu w pliku xml");
        }

        /// <summary>
        /// Joins only the element's direct text nodes with Environment.NewLine, skipping text
        /// nested in child elements and in CDATA sections; for
        /// &lt;x&gt;a&lt;b&gt;y&lt;/b&gt;c&lt;/x&gt; the result is a, a line break, then c.
        /// </summary>
        private string GetXElementValue(XElement element)
        {
            string result = string.Empty;

            if (!element.IsNull() && !element.IsEmpty && element.Value.IsNotNullOrEmpty())
            {
                foreach (XNode node in element.Nodes())
                {
                    if (node.NodeType == XmlNodeType.Text)
                    {
                        string text = node.ToString();
                        
                        if (!result.IsEmpty())
                        {
                            result += Environment.NewLine;
                        }
                        
                        result += text;
                    }
                }
            }

            return result;
        }

        private string GetAttributeValue(XElement element, string name)
        {
            if (element.IsNotNull() && element.HasAttribute(name))
            {
                return element.Attribute(name).Value;
            }

            return string.Empty;
        }

        private XElement GetBasisXElement(XElement xml)
        {
            IEnumerable<XElement> xmlElements = xml.Descendants(Name(XNames.LEGAL_ACT_BASIS));
            
            return xmlElements.FirstOrDefault();
        }

        private XElement GetMarkXElement(XElement xml)
        {
            var elements = xml.Descendants(Name(XNames.MARK));
            return elements.FirstOrDefault();
        }

        private XName Name(string name)
        {
            return XName.Get(name, NAMESPACE.NamespaceName);
        }
    }
}
