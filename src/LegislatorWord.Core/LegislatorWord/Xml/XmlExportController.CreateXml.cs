/*
 * Builds the XML export of a legislative document tree. CreateXML resets the shared static state,
 * then creates a root element named after the act type, holding a "metryka" element and fixed
 * container elements. WriteAttributes and CreateXMLOfNode fill it, empty top-level children are
 * dropped, footnote bodies are moved into their attachments, and the result passes through
 * RemoveFragmentsFromXml. If a document remains, page breaks are stripped from signatures and
 * before attachments, and each attachment header gets an oriented break. Counters, picture,
 * equation and chart lists and formatting state live in static fields, so every export shares them
 * and ClearVariables must run first.
 */
using CommonShared.Enumerations;
using Solmeren.WindowsForms.Splash;
using LegislatorWord.Common.Extensions;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Templates;
using Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.Common.Interfeces;
using CommonShared.Extensions;
using async = Solmeren.Common;

namespace LegislatorWord.Xml
{
    public static partial class XmlExportController
    {
        public static event LegislativeBodyFromLegislatorConfigEventHandler LegislativeBodyFromLegislatorConfig;
        /// <summary>
        /// CreateXML raises this with the zipx path and a ref string. The handler's value becomes
        /// the root "id" attribute, and it stays empty when nothing is attached.
        /// </summary>
        public static event ReadMarkIdEventHandler ReadMarkId;
        /// <summary>
        /// These let callers check for subscribers before raising an event, because raising one
        /// with no handler would dereference null.
        /// </summary>
        public static bool LegislativeBodyFromLegislatorConfigEventHandlerAssigned => LegislativeBodyFromLegislatorConfig != null;
        public static bool ReadMarkIdEventHandlerAssigned => ReadMarkId != null;

        /// <summary>
        /// Writes the node through WriteNode, then looks in its output for the first text node
        /// equal to the "Data dokumentu" attribute's EmptyTextDescription or ValueInDocument. That
        /// text becomes "[DATA]", and an element right after it whose text contains "r." is emptied
        /// so the placeholder stands alone. The text's own next sibling is tried first; only if
        /// that does not match is the parent's next sibling tried. Nothing changes when the
        /// attribute is absent or no text matches exactly, so a value with extra whitespace is left
        /// as written.
        /// </summary>
        private static void WriteDocumentDate(XElement xml, XElement parent, XElement previous, ITreeElem<IDocumentElement> node,
            List<IWordSection> sections, List<IDocGroupAttribute> attributes, out XElement newEl, out bool childOfNodeSavedAsNodeText)
        {
            newEl = WriteNode(xml, parent, previous, node, sections, out childOfNodeSavedAsNodeText);
            var dateAttribute = attributes.Where(a => a.Name == "Data dokumentu").FirstOrDefault();
            if (dateAttribute.IsNotNull())
            {
                var dateText = newEl.DescendantNodes().Where(x => x is XText && ((x as XText).Value == dateAttribute.EmptyTextDescription || (x as XText).Value == dateAttribute.ValueInDocument)).FirstOrDefault() as XText;
                if (dateText.IsNotNull())
                {
                    dateText.Value = "[DATA]";
                    if (dateText.NextNode.IsNotNull() && dateText.NextNode is XElement && XElementExtensions.Value(dateText.NextNode as XElement).Contains("r."))
                    {
                        (dateText.NextNode as XElement).Value = string.Empty;
                        // Returning here stops the parent's sibling from also being cleared.
                        return;
                    }
                    if (dateText.Parent.IsNotNull() && dateText.Parent.NextNode.IsNotNull() && dateText.Parent.NextNode is XElement && XElementExtensions.Value(dateText.Parent.NextNode as XElement).Contains("r."))
                    {
                        (dateText.Parent.NextNode as XElement).Value = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the node through WriteNode, then replaces the text equal to the "Nr dokumentu"
        /// attribute's empty description or value with "[NR]". Nothing is replaced unless that
        /// number text is found.
        /// </summary>
        private static void WriteDocumentTypeAndNumber(XElement xml, XElement parent, XElement previous, ITreeElem<IDocumentElement> node,
            List<IWordSection> sections, List<IDocGroupAttribute> attributes, out XElement newEl, out bool childOfNodeSavedAsNodeText)
        {
            newEl = WriteNode(xml, parent, previous, node, sections, out childOfNodeSavedAsNodeText);
            var numberAttribute = attributes.Where(a => a.Name == "Nr dokumentu").FirstOrDefault();
            if (numberAttribute.IsNotNull())
            {
                // A match needs the whole text, trimmed and upper-cased, to be "NR". So " Nr "
                // matches, but "Nr 5" does not.
                var nrText = newEl.DescendantNodes().Where(x => x is XText && (x as XText).Value.ToUpper().Trim() == "NR").FirstOrDefault() as XText;
                var numberText = newEl.DescendantNodes().Where(x => x is XText && ((x as XText).Value == numberAttribute.EmptyTextDescription || (x as XText).Value == numberAttribute.ValueInDocument)).FirstOrDefault() as XText;
                if (numberText.IsNotNull())
                {
                    if (nrText.IsNotNull())
                    {
                        // Only the letters are removed and surrounding spaces stay, so " Nr "
                        // becomes "  ".
                        nrText.Value = Regex.Replace(nrText.Value, "nr", string.Empty, RegexOptions.IgnoreCase);
                    }
                    numberText.Value = "[NR]";
                }
            }
        }

        /// <summary>
        /// Resets every static field an export reads or fills. Footnote and endnote counters
        /// restart at 1, so the first note of each export is numbered 1.
        /// </summary>
        private static void ClearVariables()
        {
            footNoteNr = 1;
            endNoteNr = 1;

            PicturesOfRange = new List<XmlPicture>();
            EquationsOfRange = new List<XmlEquation>();
            ChartsOfRange = new List<XmlPicture>();

            PicturesOfDocument = new List<XmlPicture>();
            EquationsOfDocument = new List<XmlEquation>();
            ChartsOfDocument = new List<XmlPicture>();

            xmlDocument = null;
            xmlDirectory = null;
            ParagraphsCount = 0;
            attachmentsFilesOfDocument = new List<string>();
            DocTypeName = "";
            CreateFormattingXml = false;
            FormattingXML = null;
            Formatting_CurrectSection = null;
            CreatingENadzorDocument = false;
        }

        /// <summary>
        /// Builds a name in NAMESPACE, so every element created with it shares the export's
        /// namespace.
        /// </summary>
        private static XName N(string localName)
        {
            return XName.Get(localName, NAMESPACE);
        }


        /// <summary>
        /// Returns the finished root element, or null when CreateXMLOfNode sets
        /// doNotCreateDocument. When the act type name is empty, no root is built, and xmlDocument,
        /// still null from ClearVariables, is handed to RemoveFragmentsFromXml. Any exception is
        /// rethrown as a plain Exception with the same message and the original as its inner
        /// exception, so callers cannot catch it by its specific type.
        /// </summary>
        public static XElement CreateXML(string xmlDir, ITreeElem<IDocumentElement> Tree, List<IDocGroupAttribute> attributes, 
            List<IWordSection> sections, out List<string> attachmentsFiles, int paragraphsCount, string zipxFilePath, 
            string docStatus, IDocTableElement documentFirstTable, out XElement formattingXML, bool createFormattingXml)
        {
            try
            {
                ClearVariables();


                // The out parameter always receives a fresh "formatowanie" element. Only when
                // createFormattingXml is true is it also stored in FormattingXML, where the node
                // writers can fill it.
                formattingXML = new XElement(N("formatowanie"));
                if (createFormattingXml == true)
                {
                    CreateFormattingXml = true;
                    FormattingXML = formattingXML;
                }

                attachmentsFilesOfDocument = new List<string>();
                ParagraphsCount = paragraphsCount;
                var progressPosition = " / " + ParagraphsCount.ToString();
                SetProgress("Przygotowanie do tworzenia treści XML...", 1, ParagraphsCount);
                xmlDirectory = xmlDir;
                attachmentsFiles = new List<string>();
                SetWordXmlDocument(Tree);
                footNoteNr = 1;
                endNoteNr = 1;
                PicturesOfRange = new List<XmlPicture>();
                ChartsOfRange = new List<XmlPicture>();


                // The act type defaults to the description of "nieokreslony". The first attribute
                // whose SourceAttribute is flagged DocumentTypeAttribute overrides it, and a null
                // or empty value there skips building the document.
                var actTypeName = CommonShared.Enumerations.LegalActType.nieokreslony.GetDescription();
                var actTypeAttribute = attributes.Where(x => x.SourceAttribute != null && x.SourceAttribute.DocumentTypeAttribute).FirstOrDefault();
                if (actTypeAttribute != null)
                {
                    actTypeName = actTypeAttribute.ValueInDocument;
                }
                if (!string.IsNullOrEmpty(actTypeName))
                {
                    // Spaces become hyphens because an XML local name cannot contain them, so
                    // "Zarzadzenie Wojta" turns into "zarzadzenie-wojta" once lower-cased.
                    string docType = actTypeName.ToLower().RemovePolishChars().Replace(" ", "-");
                    DocTypeName = docType;
                    string id = "";
                    // The id stays empty unless the zipx file exists and a ReadMarkId handler is
                    // attached.
                    if (zipxFilePath.FileExists() && ReadMarkIdEventHandlerAssigned)
                    {
                        ReadMarkId(zipxFilePath, ref id);
                    }
                    // The comment child records the application name and version that produced the
                    // file.
                    var documentElement = new XElement(N(docType), new XAttribute("id", id),
                        new XAttribute("status", docStatus),
                        new XAttribute("widoczny", "tak"),
                        new XAttribute("uchylony", "nie"),
                        new XComment(AssemblyEx.GetAppName() + " " + AssemblyEx.GetAppVersion()));

                    var el = new XElement(N("metryka"), new XAttribute("status-aktu", docStatus),
                        new XAttribute("nazwa", docType),
                        new XAttribute("opis-typu", actTypeName),
                        new XAttribute("widoczny", "nie"));
                    documentElement.Add(el);
                    XElement xmlTree = null;

                    // A first table, when given, is converted as paragraph 1 and wrapped in an
                    // "akapit" numbered 1 with a new GUID id. That paragraph then replaces
                    // "metryka" as the previous element passed to CreateXMLOfNode.
                    if (documentFirstTable != null)
                    {
                        var table = CreateTable(documentFirstTable.WordTable, 1, documentElement, documentFirstTable.WordTable.Range.Document, sections);

                        XElement parNode = new XElement(N("akapit"), 
                            new XAttribute("akapit_nr", 1), 
                            new XAttribute("id", System.Guid.NewGuid().ToString()));
                        documentElement.Add(parNode);
                        xmlTree = parNode;

                        parNode.Add(table);

                    }
                    // All four containers are always added in this order. Any still empty after
                    // the tree is written are dropped in the cleanup below.
                    el = new XElement(N("podstawa-prawna"));
                    documentElement.Add(el);
                    el = new XElement(N("podpisy"));
                    documentElement.Add(el);
                    el = new XElement(N("tresc-przypisow"));
                    documentElement.Add(el);
                    el = new XElement(N("zalaczniki"));
                    documentElement.Add(el);
                    var metricsNode = documentElement.Element(G("metryka"));
                    WriteAttributes(documentElement, attributes, sections, Tree, metricsNode);

                    bool doNotCreateDocument = false;
                    // The doNotCreateDocument flag is passed by ref. Once it is set, the whole
                    // export returns null, and the finally block still resets progress.
                    CreateXMLOfNode(documentElement, null, xmlTree == null ? metricsNode : xmlTree, Tree, sections, attributes, ref doNotCreateDocument, true);
                    if (doNotCreateDocument == true)
                    {
                        return null;
                    }

                    // Removal waits until after the loop because removing children during the
                    // foreach over the lazy Elements() sequence would disturb the iteration. Only
                    // direct children qualify, and only when they have no child elements,
                    // whitespace-only text and no attributes. "metryka" always carries attributes,
                    // so it stays.
                    List<XElement> elToRemoveList = new List<XElement>();

                    foreach (var item in documentElement.Elements())
                    {
                        if (!item.HasElements && string.IsNullOrWhiteSpace(item.Value) && !item.HasAttributes)
                        {
                            elToRemoveList.Add(item);
                        }
                    }
                    foreach (var item in elToRemoveList)
                    {
                        item.Remove();
                    }
                    xmlDocument = documentElement;
                    // Note bodies are relocated before RemoveFragmentsFromXml sees the document.
                    SetNotesOfAttachments(xmlDocument);
                }

                // The out list is assigned even when no document was built.
                attachmentsFiles = attachmentsFilesOfDocument;
                SetProgress("Kończenie...", 0, 100);
                xmlDocument = LegislatorInfoController.ApiController.RemoveFragmentsFromXml(xmlDocument);

                if (xmlDocument != null)
                {
                    SetPageBreaksOfAttachments(xmlDocument, Tree);
                }
                return xmlDocument;

            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {

                // Runs on every exit, including the early null return and exceptions, so the
                // splash progress never stays partly filled.
                Solmeren.WindowsForms.Splash.WaitForm.SetProgress(0);

            }
        }
        /// <summary>
        /// For each "przypis" with an id, finds the first "tresc-przypisu" anywhere in the document
        /// whose ref matches. If the note lies inside a "zalacznik" or "zalacznik_bin", the body is
        /// added to that attachment's last "tresc-przypisow". When the attachment has none, one is
        /// created before its last "zalaczniki" or appended at its end.
        /// </summary>
        private static void SetNotesOfAttachments(XElement xEl)
        {
            List<XElement> assignedNotesToRemove = new List<XElement>();
            foreach (var note in xEl.Descendants(G("przypis")))
            {
                if (note.Attribute("id").IsNotNull())
                {
                    var noteId = note.Attribute("id").Value;

                    var noteDetails = xEl.Descendants(G("tresc-przypisu")).Where(x => x.Attribute("ref").Value == noteId).FirstOrDefault();
                    var attachmentNode = note.GetParent(new string[] { "zalacznik", "zalacznik_bin" });
                    if (attachmentNode.IsNotNull())
                    {
                        var notesNode = attachmentNode.Elements(G("tresc-przypisow")).LastOrDefault();
                        if (notesNode.IsNull())
                        {
                            notesNode = new XElement(N("tresc-przypisow"));

                            var attachmentsNode = attachmentNode.Elements(G("zalaczniki")).LastOrDefault();
                            if (attachmentsNode.IsNotNull())
                            {
                                attachmentsNode.AddBeforeSelf(notesNode);
                            }
                            else
                            {
                                attachmentNode.Add(notesNode);
                            }
                        }
                        // The body still has a parent, so LINQ to XML adds a copy here. The
                        // original is queued and removed later, which turns the copy into a move.
                        notesNode.Add(noteDetails);
                        // Two notes sharing an id each get a copy, but the original is queued only
                        // once.
                        if (assignedNotesToRemove.Where(x => x.Attribute("ref").Value == noteId).Count() == 0)
                        {
                            assignedNotesToRemove.Add(noteDetails);
                        }
                    }


                }

            }
            // Originals are removed only after the loop, so later notes with the same id can still
            // find them in the document.
            foreach (var noteDetails in assignedNotesToRemove)
            {
                noteDetails.Remove();
            }

        }

        /// <summary>
        /// Order matters. Header breaks are cleared before new ones are appended, so the appended
        /// breaks survive. AddTextToAttachmentHeader runs last and consumes the first break after
        /// the signatures.
        /// </summary>
        private static void SetPageBreaksOfAttachments(XElement xEl, ITreeElem<IDocumentElement> Tree)
        {
            RemovePageBreaksFromSignatures(xEl);
            RemovePageBreaksBeforeNextSibilingAttachment(xEl);
            RemovePageBreaksBeforeAttachments(xEl);
            RemovePageBreaksFromAttachmentsHeader(xEl);
            AppendPageBreaksIntoAttachmentsHeaders(xEl, Tree);
            AddTextToAttachmentHeader(xEl);
        }
        /// <summary>
        /// The IEnumerable Remove extension snapshots the matches before removing them, so the
        /// query is not disturbed.
        /// </summary>
        private static void RemovePageBreaksFromAttachmentsHeader(XElement xEl)
        {
            xEl.Descendants(G("podzial-strony")).Where(x => x.GetParent(new string[] { "do-aktu" }).IsNotNull()).Remove();
        }
        /// <summary>
        /// For each attachment in the tree, orientation comes from the Word page setup of its first
        /// child's paragraph: landscape gives "pozioma", and anything else gives "pionowa". The
        /// break goes into the paragraph whose "akapit_nr" equals the attachment's paragraph number
        /// in Word, and only if that paragraph has a "do-aktu" child.
        /// </summary>
        private static void AppendPageBreaksIntoAttachmentsHeaders(XElement xEl, ITreeElem<IDocumentElement> tree)
        {
            var attachmentsTreeElements = tree.GetAllElemsOfMainSymbol(new string[] { "zalacznik", "zalacznikBinarny" });
            if (attachmentsTreeElements.IsNotNull())
            {
                foreach (var attachmentTreeElement in attachmentsTreeElements)
                {
                    var orientation = "pionowa";
                    if (attachmentTreeElement.Child.IsNotNull())
                    {
                        try
                        {
                            // Any failure reading Word's page setup is swallowed, leaving the
                            // default "pionowa".
                            orientation = attachmentTreeElement.Child.Key.ParagraphTextInWord.ParagraphTextInWord.PageSetup.Orientation == WdOrientation.wdOrientLandscape ? "pozioma" : "pionowa";
                        }
                        catch
                        {
                        }
                    }

                    var pageBreak = new XElement(G("podzial-strony"), new XAttribute("orientacja", orientation));

                    var paragraphOfAttachmentHeader = xEl.Descendants().Where(x => x.Attribute("akapit_nr").IsNotNull() && x.Attribute("akapit_nr").Value.ToInt() == attachmentTreeElement.ParagraphNumberInWord).FirstOrDefault();
                    if (paragraphOfAttachmentHeader.IsNotNull())
                    {
                        var doAkt = paragraphOfAttachmentHeader.Elements().Where(x => x.Name.LocalName == "do-aktu").FirstOrDefault();
                        if (doAkt.IsNotNull())
                        {

                            var tytul = paragraphOfAttachmentHeader.Elements().Where(x => x.Name.LocalName == "tytul").FirstOrDefault();
                            if (tytul.IsNotNull())
                            {
                                // An existing "tytul" gets the break only if it has none, which
                                // avoids a duplicate. Without a "tytul", a new one holding the
                                // break is placed right after "do-aktu".
                                if (tytul.Elements().Where(x => x.Name.LocalName == "podzial-strony").Count() == 0)
                                {
                                    tytul.Add(pageBreak);
                                }
                            }
                            else
                            {
                                doAkt.AddAfterSelf(
                                            new XElement(G("tytul"), pageBreak));
                            }

                        }
                    }
                }
            }

        }
        /// <summary>
        /// Acts only on a top-level "zalaczniki".
        /// </summary>
        private static void RemovePageBreaksBeforeAttachments(XElement xEl)
        {
            var attachmentsNode = xEl.Elements().Where(x => x.Name.LocalName == "zalaczniki").FirstOrDefault();
            if (attachmentsNode.IsNotNull())
            {
                // This takes the sibling right before "zalaczniki" in document order. Its page
                // breaks are removed, and it is removed too if that leaves it with no nodes.
                var nodeBefore = attachmentsNode.ElementsBeforeSelf().LastOrDefault();
                if (nodeBefore.IsNotNull())
                {
                    nodeBefore.DescendantsAndSelf().Where(x => x.Name.LocalName == "podzial-strony").Remove();
                }
                // Whitespace text counts as a node, so a sibling left holding only whitespace is
                // kept.
                if (nodeBefore.IsNotNull() && nodeBefore.Nodes().Count() == 0)
                {
                    nodeBefore.Remove();
                }
            }
        }
        /// <summary>
        /// For each attachment, page breaks are stripped from its last child element. That child is
        /// dropped if it is left with no nodes, unless it is a "wyspa".
        /// </summary>
        private static void RemovePageBreaksBeforeNextSibilingAttachment(XElement xEl)
        {
            var attachments = xEl.Descendants().Where(x => x.Name.LocalName == "zalacznik" || x.Name.LocalName == "zalacznik_bin");
            if (attachments.Count() > 0)
            {
                foreach (var attachment in attachments)
                {
                    var nextDivOrPar = attachment.Elements().LastOrDefault();
                    if (nextDivOrPar.IsNotNull())
                    {
                        nextDivOrPar.DescendantsAndSelf().Where(x => x.Name.LocalName == "podzial-strony").Remove();
                    }
                    if (nextDivOrPar.IsNotNull() && nextDivOrPar.Nodes().Count() == 0 && nextDivOrPar.Name.LocalName != "wyspa")
                    {
                        nextDivOrPar.Remove();
                    }
                }
            }
        }
        /// <summary>
        /// Removes every page break that has a "podpis" ancestor.
        /// </summary>
        private static void RemovePageBreaksFromSignatures(XElement xEl)
        {
            xEl.Descendants(G("podzial-strony")).Where(x => x.GetParent(new string[] { "podpis" }).IsNotNull()).Remove();
        }

        /// <summary>
        /// Looks at the "akapit" siblings that follow the top-level "podpisy" and finds the first
        /// one containing a page break. That paragraph and every "akapit" after it are moved to the
        /// start of the first "zalacznik"'s "do-aktu". The break itself is removed even if no such
        /// attachment or "do-aktu" exists, in which case the paragraphs stay where they are.
        /// </summary>
        private static void AddTextToAttachmentHeader(XElement xEl)
        {
            var attachmentsNode = xEl.Elements().Where(x => x.Name.LocalName == "zalaczniki").FirstOrDefault();
            if (attachmentsNode.IsNotNull())
            {
                var signaturesNode = attachmentsNode.ElementsBeforeSelf().Where(x => x.Name.LocalName == "podpisy").FirstOrDefault();
                if (signaturesNode.IsNotNull())
                {
                    var parAfterSignatures = signaturesNode.ElementsAfterSelf().Where(x => x.Name.LocalName == "akapit");

                    XElement par = null;
                    List<XElement> parList = new List<XElement>();
                    foreach (var par2 in parAfterSignatures)
                    {
                        // The variable is overwritten on every pass, so it ends null when no
                        // paragraph holds a break.
                        par = par2.Descendants().Where(x => x.Name.LocalName == "podzial-strony").FirstOrDefault();
                        if (par.IsNotNull())
                        {
                            parList.Add(par2);
                            parList = Enumerable.ToList(parList.Concat(par2.ElementsAfterSelf().Where(x => x.Name.LocalName == "akapit").ToList()));
                            break;
                        }
                    }
                    if (par.IsNotNull())
                    {
                        par.Remove();
                        var firstAttachmetOfDocument = attachmentsNode.Descendants().Where(x => x.Name.LocalName == "zalacznik").FirstOrDefault();
                        if (firstAttachmetOfDocument.IsNotNull())
                        {
                            var elThatTextShouldBeAddedInto = firstAttachmetOfDocument.Descendants().Where(x => x.Name.LocalName == "do-aktu").FirstOrDefault();
                            if (elThatTextShouldBeAddedInto.IsNotNull())
                            {
                                // Inserting from last to first with AddFirst keeps the original
                                // order: for [A, B], B goes in first, then A is placed before it.
                                for (int i = parList.Count() - 1; i >= 0; i--)
                                {
                                    elThatTextShouldBeAddedInto.AddFirst(parList[i]);
                                }
                                // AddFirst stored copies of these parented paragraphs. Removing
                                // the originals completes the move.
                                if (parList.Count > 0)
                                {
                                    foreach (var item in parList)
                                    {
                                        item.Remove();
                                    }
                                }
                            }
                        }
                    }
                }
            }


        }
    }
}
