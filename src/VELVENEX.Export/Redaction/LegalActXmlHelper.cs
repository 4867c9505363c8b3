/*
 * Finds, strips and detaches attachment and justification elements in a legal act tree, matching
 * on local names only so any namespace is accepted. GetActXmlWithousAttachments works on the
 * result of Clone and, when asked, first runs RemoveAmmendmentsFromXml, which in turn calls
 * RemoveBinaryJustificationFromDocument. The static remover is also called by
 * XmlDocumentController to collect binary justifications as parts.
 */
using Solmeren.Zipx.Common;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Export.Redaction
{
    public class LegalActXmlHelper
    {
        public IEnumerable<XElement> GetLegalActAttachments(XElement xml)
        {
            // SingleOrDefault throws if there is more than one direct zalaczniki child; with none,
            // the descendant search below is used instead.
            var element = xml.Elements()
                .Where(elname => elname.Name.LocalName == "zalaczniki")
                .SingleOrDefault();
            if (element != null)
            {
                return element.Elements()
                    .Where(xe => xe.Name.LocalName == "zalacznik" || xe.Name.LocalName == "zalacznik_bin");
            }

            //Tutaj jest na przypadek, gdy dorabiamy interpretacje wewnatrz załącznika.
            //gdyż w wewnetrznych załącznikach wczytanych zamiennikach nie ma wpisu do "zalaczniki"               
            return xml.Descendants()
                .Where(xe => xe.Name.LocalName == "zalacznik" || xe.Name.LocalName == "zalacznik_bin");
        }

        ///<Summary>
        ///Zwraca klon odrzucony od tych częśći które są załacznikami
        /// </Summary>
        public XElement GetActXmlWithousAttachments(bool removeAmmendment, XElement xml)
        {
            XElement result = xml.Clone() as XElement;
            if (removeAmmendment)
            {
                result = RemoveAmmendmentsFromXml(result);
            }

            // Runs after justification removal, so justifications nested inside attachments are
            // already gone; Remove detaches each matched container with everything under it.
            var elements = result.Descendants()
                .Where(xe => xe.Name.LocalName == "zalaczniki");
            if (elements != null)
            {
                elements.Remove();
            }

            return result;
        }

        public XElement RemoveAmmendmentsFromXml(XElement xml)
        {
            var ammendmentElement = xml.Descendants()
                .Where(xe => xe.Name.LocalName == "uzasadnienie");
            if (ammendmentElement != null)
            {
                List<XElement> toRemove = new List<XElement>();
                foreach (var item in ammendmentElement)
                {
                    // Only justifications with child elements or text are collected, so an empty
                    // uzasadnienie stays. Removal waits for the second loop because detaching
                    // nodes while the lazy Descendants query is running would disturb it.
                    if (item.Elements().Count() > 0 || item.Value.Length > 0)
                    {
                        toRemove.Add(item);
                    }
                }

                for (int i = 0; i < toRemove.Count; i++)
                {
                    toRemove[i].Remove();
                }
            }

            // Binary justifications are always removed here, so the element passed in is changed
            // in place and then returned.
            RemoveBinaryJustificationFromDocument(xml, true);
            return xml;
        }

        public static IEnumerable<XElement> RemoveBinaryJustificationFromDocument(XElement xml, bool removeFromParent)
        {
            // ToList snapshots the matches so the returned list still holds them after they are
            // detached; with removeFromParent false the tree is left as is. Only the exact value
            // "tak" counts.
            var binary = xml.Descendants()
                            .Where(xe => xe.Name.LocalName == "zalacznik_bin"
                                && xe.HasAttribute("uzasadnienie")
                                    && xe.Attribute("uzasadnienie").Value == "tak")
                            .ToList();

            if (removeFromParent && binary != null)
            {
                binary.Remove();
            }

            return binary;
        }

    }
}
