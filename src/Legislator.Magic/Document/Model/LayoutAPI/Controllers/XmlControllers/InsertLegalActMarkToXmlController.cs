/*
 * Builds the act header from four optional direct children of the root: the sign, date, publisher
 * and title elements. The header is placed first in the root, and the root is renamed when the
 * sign names a recognized act type. The header reads the attributes "ozn", "nr" and "autor", and
 * falls back to defaults when an element is missing. It gets fresh ids from GenerateId and fixed
 * status and visibility values. The source elements are removed only after the header is built
 * from them, and the same root element is changed in place and returned.
 */
using System;
using System.Globalization;
using CommonShared;
using CommonShared.Extensions;
using Legislator.Common;
using Legislator.Common.Types;
using Legislator.Enumerations;
using Legislator.Extensions;
using System.Xml.Linq;
using CommonShared.Enumerations;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.XmlControllers
{
    /// <summary>
    /// Builds the act header from the sign, date, publisher and title elements, renames the root to
    /// the act type, and removes those source elements.
    /// </summary>
    public class InsertLegalActMarkToXmlController : IDisposable
    {
        public void Dispose()
        {
        }

        public XElement Execute(XElement xml)
        {
            // Only the first direct child with each name is found; deeper or later duplicates are
            // neither read nor removed.
            XElement actSign = xml.Element(N(LegalActUnit.DocumentType.GetElementName()));
            XElement actDate = xml.Element(N(LegalActUnit.DocumentDate.GetElementName()));
            XElement actPublisher = xml.Element(N(LegalActUnit.DocumentAuthor.GetElementName()));
            XElement actTitle = xml.Element(N(LegalActUnit.DocumentRegulationSubject.GetElementName()));
            // Without a sign element the act keeps the Unknown type and an empty number.
            string elementName = LegalActType.none.GetElementName();
            string description = LegalActType.none.GetDescription();
            string nr = string.Empty;
            // Without a date element the current date and time are used.
            DateTime data = DateTime.Now;
            XElement xmlPublikator = null;
            XElement xmlTytulAktu = null;
            string publikator = string.Empty;

            if (actSign.IsNotNull())
            {
                // The "ozn" attribute is camel-cased and matched to a LegalActType by its
                // description.
                LegalActType legalActType = actSign.Attribute("ozn").Value().ToCamelCase().GetEnumByDescription<LegalActType>();
                if (legalActType != LegalActType.nieokreslony)
                {
                    elementName = legalActType.GetElementName();
                    description = legalActType.GetDescription();
                    // The root is renamed only for a recognized type; otherwise it keeps its
                    // current name.
                    xml.Name = N(legalActType.GetElementName());
                }
                else
                {
                    // For an unrecognized type the raw attribute text becomes the name, while the
                    // description stays that of LegalActType.none.
                    elementName = actSign.Attribute("ozn").Value();
                }
                nr = actSign.Attribute("nr").Value();
            }

            if (actDate.IsNotNull())
            {
                // Value joins the text of all descendants of the date element before it is
                // converted.
                data = actDate.Value.FromDateName();
            }

            if (actPublisher.IsNotNull())
            {
                // The publisher is lower-cased and then title-cased in the current culture.
                publikator = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(actPublisher.Attribute("autor").Value().ToLower());
                // The same publisher string also fills the header's "organ-wydajacy" attribute,
                // which is empty when there is no publisher element.
                xmlPublikator = new XElement(N(LegalActUnit.DocumentAuthor.GetElementName()), 
                                             new XAttribute("id", string.Empty.GenerateId()), 
                                             new XAttribute("glowny", "tak"), 
                                             publikator);
            }

            if (actTitle.IsNotNull())
            {
                // Nodes that already have a parent are copied by LINQ to XML, so removing actTitle
                // later leaves this copy intact.
                xmlTytulAktu = new XElement(N(LegalActUnit.DocumentRegulationSubject.GetElementName()),
                                            new XAttribute("id", string.Empty.GenerateId()),
                                            actTitle.Nodes());
            }

            // When the publisher or title element is missing, its null entry is skipped by the
            // XElement constructor, so no empty child is added.
            XElement xmlLegalAct = new XElement(N(LegalActUnit.DocumentMark.GetElementName()), 
                                                new XAttribute("id", string.Empty.GenerateId()),
                                                new XAttribute("status-aktu", "projekt"),
                                                new XAttribute("nazwa", elementName),
                                                new XAttribute("opis-typu", description),
                                                new XAttribute("numer", nr),
                                                new XAttribute("data", new XmlDateTime(data).Value),
                                                new XAttribute("organ-wydajacy", publikator),
                                                new XAttribute("widoczny", "tak"),
                                                xmlPublikator,
                                                xmlTytulAktu);

            // AddFirst places the header before all other children of the root.
            xml.AddFirst(xmlLegalAct);

            // Any exception while removing the source elements is caught and ignored.
            try
            {
                // The removals come after the header is built, because the header reads its values
                // from these elements.
                if (actSign.IsNotNull())
                    actSign.Remove();
                if (actDate.IsNotNull())
                    actDate.Remove();
                if (actPublisher.IsNotNull())
                    actPublisher.Remove();
                if (actTitle.IsNotNull())
                    actTitle.Remove();
            }
            catch
            {

            }

            return xml;
        }

        private XName N(string localName)
        {
            return EdapConsts.N(localName);
        }
    }
}
