/*
 * Splits a legal act tree into a list of parts. The whole act becomes the main part, followed by
 * attachments from zalaczniki containers (descending recursively into nested containers), then
 * attachments placed directly under the root, then justification parts. Each part's type comes
 * from GetElementType, which looks at the element name, the uzasadnienie attribute and the typ of
 * a wyspa child. When RemoveParentFromPart is true (the default), each extracted element is
 * detached as it is collected, so the main part, which holds the same Xml instance, keeps only the
 * remaining content. Parts are then numbered and sorted so justifications come last.
 */
using Solmeren.Zipx.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Export.Redaction.XML
{
    public class XmlDocumentController
    {
        public XElement Xml { get; private set; }

        public bool RemoveParentFromPart { get; private set; }

        public XmlDocumentController(XElement xml)
        {
            Xml = xml;
            RemoveParentFromPart = true;
        }

        public XmlDocumentController(XElement xml, bool removeParents) : this(xml)
        {
            RemoveParentFromPart = removeParents;
        }

        ///<summary>
        ///Tworzy części dokumentów poprzez rekursywne poszukiwanie załączników
        /// </summary>
        public List<XmlDocumentPartInfo> CreateDocumentsParts()
        {
            List<XmlDocumentPartInfo> _list = new List<XmlDocumentPartInfo>();
            // The main part wraps Xml itself, so the removals made by the following calls show up
            // in it.
            XmlDocumentPartInfo _xmlPart = new XmlDocumentPartInfo(Xml, PartElementType.Main);
            _list.Add(_xmlPart);
            // The calls run in this order so that parts are appended as container attachments,
            // then root attachments, then justifications; the order numbers below depend on this
            // insertion order.
            GetLegalActAttachments(Xml, _list);
            GetAttachmentFromDocumentRoot(Xml, _list);
            GetAmmendmentsPart(Xml, _list);
            SetOrderNumbersToDocumentPart(_list);
            // OrderBy is stable, so parts within each group keep their insertion order.
            _list = _list.OrderBy(s => s.ElementOrder).ToList();
            return _list;
        }

        private static void SetOrderNumbersToDocumentPart(List<XmlDocumentPartInfo> list)
        {
            // Example: types [Main, Attachment, Amendment, AttachmentBiary] get 0, 1, 200, 2, and
            // after sorting the Amendment moves to the end. Both amendment types share the
            // numbering that starts at 200.
            int mainOrderNumberIndex = 0;
            int ammendmentOrderNumberIndex = 200;

            foreach (XmlDocumentPartInfo item in list)
            {
                if (item.XmlElementType == PartElementType.Amendment || item.XmlElementType == PartElementType.AmendmentBinary)
                {
                    item.ElementOrder = ammendmentOrderNumberIndex;
                    ammendmentOrderNumberIndex++;
                }
                else
                {
                    item.ElementOrder = mainOrderNumberIndex;
                    mainOrderNumberIndex++;
                }
            }
        }

        private IEnumerable<XElement> GetLegalActAttachments(XElement _xml, List<XmlDocumentPartInfo> list)
        {
            XElement element = GetAttachmentContainerElement(_xml);

            if (element != null)
            {
                if (RemoveParentFromPart)
                {
                    // The container is detached first, but its attachments stay its children, so
                    // the loop below still reaches them; ToList snapshots them because the loop
                    // detaches them.
                    element.Remove();
                }

                IEnumerable<XElement> atachmentElements = GetAtachmentElment(element);
                foreach (var item in atachmentElements.ToList())
                {
                    if (RemoveParentFromPart)
                    {
                        // Adds ParentAttachmentNR only when _xml is a numbered zalacznik, which
                        // holds in the recursive calls on nested containers.
                        AddParentAttachmentNumberToElement(_xml, item);
                    }

                    XmlDocumentPartInfo mainElementPart = new XmlDocumentPartInfo(item, GetElementType(item));
                    list.Add(mainElementPart);

                    // Attachments placed directly inside an attachment, without a container, each
                    // become a part right after it and receive footnote content from _xml.
                    foreach (var atachmentElement in GetAtachmentElment(item).ToList())
                    {
                        XmlDocumentPartInfo infoPart = new XmlDocumentPartInfo(atachmentElement, GetElementType(atachmentElement));

                        list.Add(infoPart);
                        if (RemoveParentFromPart)
                        {
                            atachmentElement.Remove();
                            CopyFootnotesContentToAttachmentElement(_xml, atachmentElement);
                        }
                    }

                    ///jeśli jest w nim kontener z części to dorób go w dalszy ciąg
                    if (GetAttachmentContainerElement(item) != null)
                    {
                        // Nested container attachments are appended after this item's direct child
                        // attachments and before its next sibling, and they take their parent
                        // number and footnotes from item.
                        GetLegalActAttachments(item, list);
                    }

                    if (RemoveParentFromPart)
                    {
                        item.Remove();
                        // This runs after the recursion, so the footnote content copied from _xml
                        // is not passed on to nested parts.
                        CopyFootnotesContentToAttachmentElement(_xml, item);
                    }
                }

                return atachmentElements;
            }

            return null;
        }

        private void AddParentAttachmentNumberToElement(XElement _xml, XElement item)
        {
            string parentAttachmentNr = string.Empty;
            // Example: a nested attachment under <zalacznik nr="2"> gets ParentAttachmentNR="2",
            // which BinaryAttachmentHeaderParser later reads; an empty or missing nr adds nothing.
            if (_xml.Name.LocalName == "zalacznik")
            {
                parentAttachmentNr = _xml.GetAttributeValue("nr");
                if (!string.IsNullOrEmpty(parentAttachmentNr))
                {
                    XAttribute anumberOfAttribute = new XAttribute("ParentAttachmentNR", parentAttachmentNr);
                    item.Add(anumberOfAttribute);
                }
            }
        }

        private static void CopyFootnotesContentToAttachmentElement(XElement _xml, XElement item)
        {
            // Only zalacznik elements receive footnotes; zalacznik_bin parts are left as they are.
            // Adding an element that already has a parent makes LINQ to XML add a copy, so the
            // tresc-przypisow element stays in _xml and each attachment gets its own copy.
            if (item.Name.LocalName == "zalacznik")
            {
                var footnoteElement = _xml.Elements()
                    .Where(aa => aa.Name.LocalName == "tresc-przypisow")
                    .FirstOrDefault();
                if (footnoteElement != null)
                {
                    item.Add(footnoteElement);
                }
            }
        }

        private XElement GetAttachmentContainerElement(XElement xmlel)
        {
            return xmlel.Elements()
                .Where(elname => elname.Name.LocalName == "zalaczniki")
                .SingleOrDefault();
        }

        ///<summary>
        ///inne załączniki. które nie siedzą pod kontenerem. czyli ustawione od razu pod rootem
        /// </summary>
        private IEnumerable<XElement> GetAttachmentFromDocumentRoot(XElement _xml, List<XmlDocumentPartInfo> list)
        {
            // Only direct children of the root are taken. Unlike container attachments, they get
            // no parent number, no footnote copy and no recursion into nested containers. ToList
            // is needed because items are detached in the loop.
            var elementresult = GetAtachmentElment(_xml);
            foreach (var item in elementresult.ToList())
            {
                XmlDocumentPartInfo element = new XmlDocumentPartInfo(item, GetElementType(item));
                list.Add(element);

                if (RemoveParentFromPart)
                {
                    item.Remove();
                }
            }

            return elementresult;
        }

        private IEnumerable<XElement> GetAtachmentElment(XElement xml)
        {
            return xml.Elements()
                    .Where(xe => xe.Name.LocalName == "zalacznik" || xe.Name.LocalName == "zalacznik_bin");
        }

        private IEnumerable<XElement> GetAtachmentElmentDescending(XElement xml)
        {
            return xml.Descendants()
                        .Where(xe => xe.Name.LocalName == "zalacznik" || xe.Name.LocalName == "zalacznik_bin");
        }

        private XElement GetAmmendmentsPart(XElement _xml, List<XmlDocumentPartInfo> list)
        {
            // Only direct uzasadnienie children count, and only when their concatenated text is
            // non-empty. One that holds only empty child elements is skipped, unlike in
            // LegalActXmlHelper.RemoveAmmendmentsFromXml.
            IEnumerable<XElement> ammendmentElement = _xml.Elements()
                       .Where(xe => xe.Name.LocalName == "uzasadnienie");
            if (ammendmentElement != null)
            {
                foreach (var item in ammendmentElement.ToList())
                {
                    if (item.Value.Length != 0)
                    {
                        XmlDocumentPartInfo ammendmentPart = new XmlDocumentPartInfo(item, GetElementType(item));
                        if (RemoveParentFromPart)
                        {
                            item.Remove();
                        }

                        list.Add(ammendmentPart);
                    }
                }
            }

            // Binary justifications are searched at any depth below _xml, but with
            // RemoveParentFromPart true the attachments are already detached, so only the ones
            // still in the tree are found. They are typed Amendment here, not AmendmentBinary.
            var binaryJustifications = LegalActXmlHelper.RemoveBinaryJustificationFromDocument(_xml, RemoveParentFromPart);
            foreach (var item in binaryJustifications)
            {
                XmlDocumentPartInfo _xmlPart = new XmlDocumentPartInfo(item, PartElementType.Amendment);
                list.Add(_xmlPart);
            }

            return Xml;
        }

        private PartElementType GetElementType(XElement item)
        {
            switch (item.Name.LocalName)
            {
                case "zalacznik":
                    return GetAttachmentTypeIslandOrNormal(item);
                case "zalacznik_bin":
                    // A zalacznik_bin marked uzasadnienie="tak" counts as a binary justification
                    // and is numbered with the justifications; any other zalacznik_bin is a binary
                    // attachment.
                    if (IsAmendmentAsBinaryAttachment(item))
                    {
                        return PartElementType.AmendmentBinary;
                    }
                    else
                    {
                        return PartElementType.AttachmentBiary;
                    }

                case "uzasadnienie":
                    return PartElementType.Amendment;
                default:
                    return PartElementType.Main;
            }
        }

        private bool IsAmendmentAsBinaryAttachment(XElement item)
        {
            if (item.HasAttribute("uzasadnienie") && item.Attribute("uzasadnienie").Value == "tak")
            {
                return true;
            }
            return false;
        }

        private static PartElementType GetAttachmentTypeIslandOrNormal(XElement item)
        {
            // Uses the first direct wyspa child. typ docx, xhtml and lws map to the island types
            // and are matched case-sensitively; a missing or other typ falls back to Attachment,
            // as does an attachment with no island.
            if (item.HasElement(false, "wyspa"))
            {
                XElement xmlId = item.Elements()
                    .Where(a => a.Name.LocalName == "wyspa")
                    .FirstOrDefault();

                if (xmlId.HasAttribute("typ"))
                {
                    switch (xmlId.Attribute("typ").Value)
                    {
                        case "docx":
                            return PartElementType.AttachmentIslandDocx;
                        case "xhtml":
                            return PartElementType.AttachmentIslandXhtml;
                        case "lws":
                            return PartElementType.AttachmentIslandExcel;
                        default:
                            return PartElementType.Attachment;
                    }
                }
                else
                {
                    return PartElementType.Attachment;
                }
            }

            return PartElementType.Attachment;
        }
    }
}
