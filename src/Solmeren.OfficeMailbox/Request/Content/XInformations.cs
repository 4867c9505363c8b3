/*
 * Serialises lists of plain strings as a named container element holding one child element per
 * string, and the subclasses supply only the two element names. GetXml emits the items in list
 * order, all in the W namespace, while SetXml replaces the list with the text of every child,
 * whatever the child names are. The Informacje and Oswiadczenia containers add a chainable Add,
 * while InformacjeDodatkowe exposes only Data.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Solmeren.OfficeMailbox.Request.Content
{
    /// <summary>
    /// Wspólna podstawa kontenerów tekstowych:
    /// - Informations
    /// - Statements
    /// - AdditionalInformations
    /// </summary>
    public abstract class XStringContainer : BaseElement, IRequestElement
    {
        protected abstract string ContainerName { get; }
        protected abstract string ItemName { get; }

        public List<string> Data { get; private set; }

        public XStringContainer()
        {
            Data = new List<string>();
        }

        public IEnumerable<XElement> GetXml()
        {
            InitInternalList();

            // The name comes from the abstract property, so XStatements, for example, produces
            // Oswiadczenia with Oswiadczenie children.
            XElement xElement = new XElement(W(ContainerName));

            foreach (string element in Data)
            {
                xElement.Add(new XElement(W(ItemName), new XText(element)));
            }

            L.Add(xElement);
            return L;
        }

        public BaseElement SetXml(XElement Element)
        {
            // A fresh list is created so repeated calls do not append to earlier data, and child
            // names are not checked, so any element inside counts as an item.
            Data = new List<string>();

            foreach (XElement temp in Element.Elements())
            {
                Data.Add(temp.Value);
            }

            return this;
        }
    }

    /// <summary>
    /// obowiązkowa
    /// </summary>
    public class XInformation : XStringContainer
    {
        public XInformation Add(string text)
        {
            Data.Add(text);
            return this;
        }

        protected override string ContainerName
        {
            get { return "Informacje";}
        }

        protected override string ItemName
        {
            get { return "Informacja"; }
        }
    }

    /// <summary>
    /// obowiązkowa
    /// </summary>
    public class XStatements : XStringContainer
    {
        public XStatements Add(string text)
        {
            Data.Add(text);
            return this;
        }

        protected override string ContainerName
        {
            get { return "Oswiadczenia"; }
        }

        protected override string ItemName
        {
            get { return "Oswiadczenie"; }
        }
    }

    /// <summary>
    /// opcjonalny
    /// </summary>
    public class XAdditionalInformation : XStringContainer
    {
        protected override string ContainerName
        {
            get { return "InformacjeDodatkowe"; }
        }

        protected override string ItemName
        {
            get { return "Informacja"; }
        }
    }
}
