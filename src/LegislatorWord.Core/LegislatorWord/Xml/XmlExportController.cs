using System;
using CommonShared.Extensions;
using System.Collections.Generic;
using System.IO.Compression;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using Solmeren.WindowsForms.Splash;
using LegislatorWord.Common.Extensions;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.ENadzorDocument;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Templates;
using Microsoft.Office.Interop.Word;
using Paragraph = Microsoft.Office.Interop.Word.Paragraph;
using Table = Microsoft.Office.Interop.Word.Table;

namespace LegislatorWord.Xml
{
    public static partial class XmlExportController
    {
        /// <summary>
        /// Namespace URIs: the first belongs to the output document schema, the rest are the
        /// standard Office Open XML, MathML, Office and VML namespaces found in a Word package.
        /// </summary>
        private const string NAMESPACE = "http://www.crd.gov.pl/xml/schematy/edap/2010/01/02";
        private const string NAMESPACE_W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        private const string NAMESPACE_W_R = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        private const string NAMESPACE_W_RS = "http://schemas.openxmlformats.org/package/2006/relationships";
        private const string NAMESPACE_CHART = "http://schemas.openxmlformats.org/drawingml/2006/chart";
        private const string NAMESPACE_W_MATH = "http://schemas.openxmlformats.org/officeDocument/2006/math";
        private const string NAMESPACE_MATH = "http://www.w3.org/1998/Math/MathML";
        private const string NAMESPACE_W_OLE = "urn:schemas-microsoft-com:office:office";
        private const string NAMESPACE_V = "urn:schemas-microsoft-com:vml";
        private const string PARAGRAPH_NR = "legislator-paragraphNr";
        private const string TABLE_NR = "legislator-tableNr";

        /// <summary>
        /// Running numbers for footnotes and endnotes; CreateXML_ENadzor restarts both at 1 for
        /// every export.
        /// </summary>
        private static int footNoteNr;
        private static int endNoteNr;

        /// <summary>
        /// Pictures and charts collected for the range being written; CreateXML_ENadzor replaces
        /// both with empty lists at the start of an export.
        /// </summary>
        private static List<XmlPicture> PicturesOfRange;
        private static List<XmlPicture> ChartsOfRange; //VELVENEX
        private static List<XmlEquation> EquationsOfRange;

        private static List<XmlPicture> PicturesOfDocument;
        private static List<XmlPicture> ChartsOfDocument; //VELVENEX
        private static List<XmlEquation> EquationsOfDocument;

        private static XElement xmlDocument;

        /// <summary>
        /// Output directory passed in by the caller, set once per export.
        /// </summary>
        private static string xmlDirectory;

        /// <summary>
        /// Total paragraph count; here it serves only as the denominator of progress messages.
        /// </summary>
        private static int ParagraphsCount;
        /// <summary>
        /// Attachment file names gathered during an export; handed back through the out parameter
        /// only when the export completes.
        /// </summary>
        private static List<string> attachmentsFilesOfDocument;

        private static string DocTypeName;
        
        /// <summary>
        /// When true, formatting data goes into FormattingXML, which is the same element the caller
        /// receives as formattingXML, so additions show up there.
        /// </summary>
        private static bool CreateFormattingXml;
        private static XElement FormattingXML;
        private static XElement Formatting_CurrectSection;

        private static bool CreatingENadzorDocument;

        private static int imageNr;

        public static string prop_paragraphAttachment;
        public static string prop_paragraphNotAttachment;
        public static string prop_islandAttachment;

        public static string propertyFieldPrefix;

        public static XElement CreateXML_ENadzor(string xmlDir, ITreeElem<IDocumentElement> Tree, List<IDocGroupAttribute> attributes, List<IWordSection> sections, out List<string> attachmentsFiles, int paragraphsCount, string zipxFilePath, ENadzorDokument eNadzorDoc, out XElement formattingXML, bool createFormattingXml)
        {
            try
            {
                // Runs before any of the fields below are set, so whatever it resets cannot undo
                // them.
                ClearVariables();
                CreatingENadzorDocument = true;
                // The formatting element is always created and returned, but it is filled only
                // when createFormattingXml is true, because only then does it become the shared
                // FormattingXML.
                formattingXML = new XElement(N("formatowanie"));
                if (createFormattingXml)
                {
                    CreateFormattingXml = true;
                    FormattingXML = formattingXML;
                }
                attachmentsFilesOfDocument = new List<string>();
                ParagraphsCount = paragraphsCount;
                SetProgress("Przygotowanie do tworzenia treści XML...", 1, ParagraphsCount);

                xmlDirectory = xmlDir;
                // If the export is cancelled the caller keeps this empty list; the gathered list
                // replaces it only on success.
                attachmentsFiles = new List<string>();
                SetWordXmlDocument(Tree);
                footNoteNr = 1;
                endNoteNr = 1;

                PicturesOfRange = new List<XmlPicture>();
                ChartsOfRange = new List<XmlPicture>();

                XElement resultXml = null;

                // The order of the root's sections is fixed here (metadane, tresc-dokumentu,
                // podpisy, tresc-przypisow); later steps only add into them, and the ones left
                // empty are dropped at the end.
                var documentXML = new XElement(N("dokument"), new XComment(AssemblyEx.GetAppName() + " " + AssemblyEx.GetAppVersion()));

                var documentMetadata = new XElement(N("metadane"));
                var documentTextXml = new XElement(N("tresc-dokumentu"));

                documentXML.Add(documentMetadata);
                documentXML.Add(documentTextXml);

                //podpisy osoby składającej oświadczenie 
                var signatureXml = new XElement(N("podpisy"));
                documentXML.Add(signatureXml); //w box-ie 

                //annotations
                // tresc-przypisow
                XElement footnoteXml = new XElement(N("tresc-przypisow"));
                documentXML.Add(footnoteXml); //w box-ie 

                bool canceledByUser = false;
                WriteAttributes(documentXML, attributes, sections, Tree, null);

                var graphicXml = new XElement(N("grafika"));
                documentMetadata.Add(graphicXml);
                SaveGraphic(documentXML, graphicXml, sections, eNadzorDoc.GraphicContentControl);

                // Must run before the tree walk: it creates the podstawa-prawna element inside
                // metadane that the podstawaPrawna branch of CreateXMLOfNode searches for and
                // fills from the document paragraph.
                SaveMetadata(documentMetadata, eNadzorDoc);

                // The walk starts at the root with no previous element; passing true lets it
                // continue through the root's following siblings.
                CreateXMLOfNode(documentXML, documentTextXml, null, Tree, sections, attributes, ref canceledByUser, true);

                // A cancel anywhere in the recursion ends the export with null, and the partly
                // built XML is discarded.
                if (canceledByUser)
                {
                    return null;
                }

                // Top-level sections left with no child elements, no attributes and only
                // whitespace text are removed, for example podpisy when nothing was added to it.
                // They are collected first and removed afterwards so the loop does not change the
                // sequence it is enumerating.
                List<XElement> elements = new List<XElement>();
                foreach (XElement el in documentXML.Elements())
                {
                    if (!el.HasElements && string.IsNullOrWhiteSpace(el.Value) && !el.HasAttributes)
                    {
                        elements.Add(el);
                    }
                }
                foreach (XElement el in elements)
                {
                    el.Remove();
                }
                resultXml = documentXML;
                attachmentsFiles = attachmentsFilesOfDocument;

                SetProgress("Kończenie...", 0, 100);

                // wyczyszczenie fragmentów:
                resultXml = LegislatorInfoController.ApiController.RemoveFragmentsFromXml(resultXml);
                                
                return resultXml;
            }
            catch (Exception ex)
            {
                // Rethrows with the same message and keeps the original as the inner exception, so
                // its stack trace survives.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // Progress is reset on every exit path, including cancel and exceptions.
                WaitForm.SetProgress(0);
            }

        }


        /// <summary>
        /// Appends the metadata children in a fixed order straight from the ENadzorDokument
        /// properties, with one strona element per party in d.Strony holding name, position and
        /// address. An element is written even when its value is empty.
        /// </summary>
        private static void SaveMetadata(XElement metadata, ENadzorDokument d)
        {
            metadata.Add(new XElement(N("organ-wydajacy"), d.OrganWyd));
            metadata.Add(new XElement(N("znak-sprawy"), d.ZnakSprawy));
            metadata.Add(new XElement(N("miejscowosc"), d.Miejscowosc));
            metadata.Add(new XElement(N("data"), d.Data));

            var strony = new XElement(N("strony"));
            metadata.Add(strony);
            foreach (var s in d.Strony)
            {
                var strona = new XElement(N("strona"));
                strony.Add(strona);
                strona.Add(new XElement(N("imie"), s.Imie));
                strona.Add(new XElement(N("nazwisko"), s.Nazwisko));
                strona.Add(new XElement(N("stanowisko"), s.Stanowisko));
                strona.Add(new XElement(N("ulica"), s.Adres_Ulica));
                strona.Add(new XElement(N("numer"), s.Adres_Nr));
                strona.Add(new XElement(N("kod"), s.Adres_Kod));
                strona.Add(new XElement(N("miejscowosc"), s.Adres_Miejscowosc));
            }

            metadata.Add(new XElement(N("typ-dokumentu"), d.TypDokumentu));


            var dotyczy = new XElement(N("dotyczy"));
            metadata.Add(dotyczy);
            dotyczy.Add(new XElement(N("dotyczy-znak-numer"), d.Dotyczy_ZnakSprawy));
            dotyczy.Add(new XElement(N("dotyczy-data"), d.Dotyczy_Data));
            dotyczy.Add(new XElement(N("dotyczy-organ-wydajacy"), d.Dotyczy_OrganWyd));
            dotyczy.Add(new XElement(N("dotyczy-przedmiot-regulacji"), d.Dotyczy_PrzedmiotReg));


            metadata.Add(new XElement(N("podstawa-prawna"), d.PodstawaPrawna));
            metadata.Add(new XElement(N("rozstrzygniecie"), d.Rozstrzygniecie));
            metadata.Add(new XElement(N("uzasadnienie"), d.Uzasadnienie));
            metadata.Add(new XElement(N("odwolanie"), d.Odwolanie));
            metadata.Add(new XElement(N("pouczenie"), d.Pouczenie));
        }

        /// <summary>
        /// Converts each paragraph of the graphic content control into a paragraph element under
        /// grafika, skipping paragraphs for which CreateParagraphElement returns null; with no
        /// content control grafika stays empty.
        /// </summary>
        private static void SaveGraphic(XElement xml, XElement graphicXmlElement, List<IWordSection> sections, ContentControl contentControl)
        {
            if (contentControl.IsNotNull())
            {
                foreach (Paragraph paragraph in contentControl.Range.Paragraphs)
                {
                    XElement result = CreateParagraphElement(xml, paragraph.Range, GetParagraphNr(paragraph), sections);
                    if (result != null)
                    {
                        graphicXmlElement.Add(result);
                    }
                }
            }
        }
        /// <summary>
        /// Writes one tree node and then, recursively, its children and following siblings,
        /// returning the element that later siblings should follow. As the recursive calls below
        /// show, callers pass either a parent to nest under or a previous element to follow.
        /// canceledByUser is shared by reference across the whole recursion, so one cancel stops
        /// every level.
        /// </summary>
        private static System.Xml.Linq.XElement CreateXMLOfNode(System.Xml.Linq.XElement xml, System.Xml.Linq.XElement parent, System.Xml.Linq.XElement previous, ITreeElem<IDocumentElement> node, System.Collections.Generic.List<IWordSection> sections, System.Collections.Generic.List<IDocGroupAttribute> attributes, ref bool canceledByUser, bool createXmlOfNextElem)
        {
            // Guards against runaway nesting: when parent's GetParentCount(1) exceeds 20 the
            // export aborts and the message carries the element dump.
            if (parent.IsNotNull() && parent.GetParentCount(1) > 20)
            {
                throw new Exception("Za duże zagłębienie .. coś jest nie tak!\r\n" + parent.ToString());
            }

            int paragraphNr = 0;
            XElement newEl = null;
            bool hasTable = false, atachment = false, binaryAtachmentElement = false;
            bool childOfNodeSavedAsNodeText = false;

            try
            {
                // The tree number only feeds the progress text; if reading it throws, 0 is shown.
                paragraphNr = node.ParagraphNumberOnTree;
            }
            catch
            {

            }

            // Cancel is checked once per node, before anything is written for it.
            if (!WaitForm.IsDisabled() && WaitForm.ClientAbortButtonClicked)
            {
                canceledByUser = true;
                return null;
            }
            string ofMax = " / " + ParagraphsCount.ToString() + "...";

            SetProgress("Tworzenie treści XML: " + paragraphNr.ToString() + ofMax, paragraphNr, ParagraphsCount);

            //Parsowanie załączników
            if (node.Key.StructureElem.Symbol == "zalacznik" || node.Key.StructureElem.Symbol == "zalacznik_zalacznika")
            {
                // Ordinary attachments are written whole by WriteAttachment; setting atachment
                // stops recursion into their children below.
                newEl = WriteAttachment(xml, node, sections, ref canceledByUser);
                atachment = true;

            }
            else if (node.Key.StructureElem.Symbol == "zalacznikBinarny")
            {
                // A binary attachment goes into the zalaczniki element among the children of
                // previous's parent, or of the root when previous has no parent. If no such
                // zalaczniki exists, the element is built but never attached.
                var el = new XElement(N("zalacznik_bin"));
                var previousParent = previous.Parent;
                if (previousParent.IsNull())
                {
                    previousParent = xml;
                }
                if (previousParent.IsNotNull())
                {
                    if (previousParent.Name.LocalName == "zalaczniki")
                    {
                        //Najprawdopodobniej nigdy nie wejdzie w ten if
                        previousParent.Add(el);
                    }
                    else
                    {
                        var zalaczniki = previousParent.Elements().Where(x => x.Name.LocalName == "zalaczniki").FirstOrDefault();
                        if (zalaczniki.IsNotNull())
                        {
                            zalaczniki.Add(el);
                        }
                    }
                }
                WriteBinaryAttachment(xml, el, node, false, sections);
                // This flag skips both child and sibling processing below for this node.
                binaryAtachmentElement = true;

            }
            else if (node.Key.StructureElem.Symbol == "typDokumentu" && attributes != null)
            {
                // Document type, date and title nodes use their dedicated writers only when
                // attributes were supplied; with attributes null they fall through to the generic
                // WriteNode.
                WriteDocumentTypeAndNumber(xml, parent, previous, node, sections, attributes, out newEl, out childOfNodeSavedAsNodeText);
            }
            else if (node.Key.StructureElem.Symbol == "dataDokumentu" && attributes != null)
            {
                WriteDocumentDate(xml, parent, previous, node, sections, attributes, out newEl, out childOfNodeSavedAsNodeText);
            }
            else if (node.Key.StructureElem.Symbol == "przedmiotRegulacji" && attributes != null)
            {
                WriteDocumentTitle(xml, parent, previous, node, sections, attributes, out newEl, out childOfNodeSavedAsNodeText);
            }
            else if ((node.Key.StructureElem.Symbol == "podstawaPrawna")
                        || (node.Key.Attributes.Count > 0 && node.Key.Attributes[0].Attribute.Symbol == "podstawa_prawna"))
            {
                // Finds the first podstawa-prawna anywhere in the output. A missing akapit_nr
                // counts as 0, so a node at paragraph 7 is written; once akapit_nr="7" is set, a
                // later node at paragraph 7 writes nothing. If no podstawa-prawna exists at all,
                // nothing is written for the node.
                var podstawaPrawnaXml = xml.Descendants().Where(x => x.Name.LocalName == "podstawa-prawna").FirstOrDefault();
                var actualParaNr = node.ParagraphNumberInWord;

                if (podstawaPrawnaXml.IsNotNull() && actualParaNr != (podstawaPrawnaXml.Attribute("akapit_nr")?.Value ?? "0").ToInt())
                {
                    newEl = WriteNode(xml, parent, previous, node, sections, out childOfNodeSavedAsNodeText);
                    if (newEl.IsNull() && podstawaPrawnaXml.Attribute("akapit_nr").IsNull())
                    {
                        // Bez pola podstawy prawnej jej treścią jest tekst akapitu
                        var range = node.Key.ParagraphTextInWord.ParagraphTextInWord;
                        // Only when WriteNode produced nothing and the element is still unfilled
                        // does the paragraph's formatted text go in, along with its number and
                        // alignment, so later matches at other paragraphs take the WriteNode
                        // route.
                        podstawaPrawnaXml.Add(GetContent(xml, XmlConfig.ValueTypes.formattedText, range, sections, actualParaNr, null),
                            new XAttribute("akapit_nr", actualParaNr), new XAttribute("wyrownanie", GetAlignment(range)));
                    }
                }
            }
            else
            {
                newEl = WriteNode(xml, parent, previous, node, sections, out childOfNodeSavedAsNodeText);
            }


            //Gdy newEl jest null wyszukuje po numerze akapitu element o takim samym numerze akapitu
            newEl = ParseAndSetElementWhenIsNull(xml, node, newEl);


            //dodaje atrybut "id" do elementu który został utworzony wcześniej
            AppendIdAttributeToNewElementFromTreeNode(node, newEl);


            //sprawdza czy w akapicie jest tablela
            hasTable = ParseElementHasTable(node, hasTable);


            //gdy w akapicie znalazła się tabela lub był to element tabeli jest wywoływana metoda createTable
            newEl = CreateTableFromNewElement(xml, node, sections, newEl, hasTable);

            //newEl czyli nowo utworzony element w strukturze xml

            if (!binaryAtachmentElement)
            {
                // wasNullNodeChild marks a first child whose structure has no XML config; usedDesc
                // is set only when the children were written at newEl's own level.
                bool wasNullNodeChild = false;

                XElement usedDesc = null;



                if (!atachment && node.Child != null)
                {

                    if (!canceledByUser)
                    {
                        // The node writer already used the first child as the node's own text, so
                        // only that child's children and its following siblings remain, nested
                        // under newEl.
                        if (childOfNodeSavedAsNodeText)
                        {
                            if (node.Child.Child != null)
                            {
                                CreateXMLOfNode(xml, newEl, null, node.Child.Child, sections, attributes, ref canceledByUser, true);
                            }
                            if (node.Child.Next != null)
                            {
                                CreateXMLOfNode(xml, newEl, null, node.Child.Next, sections, attributes, ref canceledByUser, true);
                            }
                        }
                        else
                        {
                            //taki if ma być prawdopodobnie tylko dla uszczegółowień
                            var xmlConfigs = node.Key.StructureElem.GetXmlConfig();

                            // With exactly one config that asks for it, children become siblings
                            // after newEl instead of nesting inside it; the returned element is
                            // kept to find where they end.
                            if (xmlConfigs.Count == 1 && xmlConfigs[0].ChildNodesSaveAtTheSameLevel)
                            {
                                usedDesc = CreateXMLOfNode(xml, null, newEl, node.Child, sections, attributes, ref canceledByUser, true);
                            }
                            else
                            {
                                if (node.Child.Key.StructureElem.GetXmlConfig().Count == 0)
                                {
                                    wasNullNodeChild = true;
                                }
                                // Children of a signature node are written after the root's first
                                // podpisy element instead of into newEl.
                                if (IsSignatureNode(node))
                                {
                                    CreateXMLOfNode(xml, null, xml.Elements(G("podpisy")).FirstOrDefault(), node.Child, sections, attributes, ref canceledByUser, true);
                                }
                                else
                                {
                                    CreateXMLOfNode(xml, newEl, null, node.Child, sections, attributes, ref canceledByUser, true);
                                }
                            }
                        }
                    }
                }
                // Before the following siblings are written, the anchor is moved past any elements
                // the children left at newEl's level, so the siblings are not inserted between
                // them.
                if (node.Next != null && !canceledByUser)
                {
                    //porównuje numer akapitu utworzonego elementu i następnego wygenerowanego elementu.
                    XElement descendant = newEl;
                    if (node.Child != null)
                    {
                        // Scans newEl's following siblings for the one whose akapit_nr matches the
                        // last node in the child chain; a sibling without akapit_nr throws inside
                        // the try and is passed over.
                        if (usedDesc.IsNotNull())
                        {
                            foreach (var xEl in descendant.ElementsAfterSelf())
                            {
                                try
                                {
                                    var lastChild = node.Child.GetLastNextElemOfNode();
                                    if (xEl.Attribute("akapit_nr").Value == lastChild.ParagraphNumberInWord.ToString())
                                    {
                                        descendant = xEl;
                                        newEl = descendant;
                                        break;
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                        else if (!newEl.HasElements | wasNullNodeChild)
                        {
                            // Same scan when newEl has no child elements or the first child has no
                            // XML config, matching the deepest last leaf instead: with children on
                            // paragraphs 12 to 15, the sibling with akapit_nr "15" becomes the
                            // anchor.
                            foreach (var xEl in descendant.ElementsAfterSelf())
                            {
                                try
                                {
                                    var lastChild = node.Child.GetLastLeaf();
                                    if (xEl.Attribute("akapit_nr").Value == lastChild.ParagraphNumberInWord.ToString())
                                    {
                                        descendant = xEl;
                                        newEl = descendant;
                                        break;
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }

                    // Leaving a signature block: when this node is a signature, the anchor is a
                    // podpis element and the next node is not a signature, the anchor moves up to
                    // podpis's parent so the next content lands outside the block.
                    if (!IsSignatureNode(node.Next)
                        && descendant.IsNotNull()
                        && descendant.Name == N("podpis")
                        && IsSignatureNode(node))
                    {
                        descendant = descendant.Parent;
                        newEl = descendant;
                    }

                    // Every recursive call above passes true, so each level walks the siblings of
                    // the node it was given.
                    if (createXmlOfNextElem)
                    {
                        // okHuj is the element each sibling is written after; it moves to whatever
                        // CreateXMLOfNext returns.
                        var okHuj = descendant != null ? descendant : newEl;

                        // Content after a signature is not written node by node. From the first
                        // ordinary node after a signature, nodes are gathered into one Word range
                        // running from that node's start to the end of the last gathered node, and
                        // the range becomes an island attachment. Signature nodes, attachment
                        // nodes and a justification node whose text contains the word uzasadnienie
                        // stop the gathering and are written normally.
                        var nextElems = node.GetNextElems();

                        ITreeElem<IDocumentElement> prevTreeElem = null;

                        int beginingOfRange = 0;
                        int endOfRange = 0;
                        bool addChildsOfJustificationElem = false;
                        Document tempDoc = null;
                        int lastParNr = 0;

                        foreach (var nrEl in nextElems)
                        {
                            bool n = true;

                            try
                            {
                                // isUst is true for a justification node whose own text lacks the
                                // word (case-insensitive), i.e. body text rather than the heading;
                                // such a node joins a range and, if it is the last gathered, pulls
                                // its children's text in too.
                                bool isUst = (nrEl.Key.StructureElem.Symbol == "uzasadnienie" && !nrEl.Key.ParagraphTextInWord.Text.ToLower().Contains("uzasadnienie"));

                                if (!IsSignatureNode(nrEl) && (nrEl.Key.StructureElem.Symbol != "uzasadnienie" || isUst)
                                    && nrEl.Key.StructureElem.Symbol != "zalacznik" && nrEl.Key.StructureElem.Symbol != "zalacznik_zalacznika" && nrEl.Key.StructureElem.Symbol != "zalacznikBinarny")
                                {
                                    if ((prevTreeElem != null && IsSignatureNode(prevTreeElem)) || beginingOfRange > 0)
                                    {
                                        n = false;
                                        lastParNr = nrEl.ParagraphNumberInWord;
                                        addChildsOfJustificationElem = isUst;

                                        // The range start and its Word document are taken from the
                                        // first gathered node only.
                                        if (beginingOfRange == 0)
                                        {
                                            var range = nrEl.Key.GetRangeOfText();
                                            beginingOfRange = range.Start;
                                            tempDoc = range.Document;
                                        }

                                    }
                                }
                                else
                                {
                                    // A stop node fixes the end at the last gathered node and is
                                    // itself written normally in this iteration; the island is
                                    // emitted at the next gathered node or after the loop.
                                    // Example: signature S, nodes A and B, then attachment Z: A
                                    // opens the range, Z sets its end to B's end, and the island
                                    // A..B is added after the loop.
                                    if (beginingOfRange > 0 && endOfRange == 0)
                                    {
                                        endOfRange = GetEndOfRange(prevTreeElem, addChildsOfJustificationElem);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {

                            }

                            // A gathered node (n false) writes nothing itself; only once an end is
                            // known is the pending island created and the range reset.
                            if (n)
                            {
                                okHuj = CreateXMLOfNext(xml, null, okHuj, nrEl, sections, attributes, ref canceledByUser);
                            }
                            else if (endOfRange > 0)
                            {
                                CreateIsland(tempDoc.Range(beginingOfRange, endOfRange), xml, beginingOfRange, endOfRange, lastParNr);
                                beginingOfRange = endOfRange = 0;
                            }

                            prevTreeElem = nrEl;
                        }
                        // A range still open after the last sibling is closed at the last gathered
                        // node and written.
                        if (beginingOfRange > 0)
                        {
                            if (endOfRange == 0)
                            {
                                endOfRange = GetEndOfRange(prevTreeElem, addChildsOfJustificationElem);
                            }
                            CreateIsland(tempDoc.Range(beginingOfRange, endOfRange), xml, beginingOfRange, endOfRange, lastParNr);
                            beginingOfRange = endOfRange = 0;
                        }
                    }
                }
            }
            return newEl;
        }

        /// <summary>
        /// Returns the end of prevElem's text or, for a justification body node, the end of its
        /// last child's text so the children fall inside the island; a justification node without
        /// children gives 0, which leaves the end unset.
        /// </summary>
        private static int GetEndOfRange(ITreeElem<IDocumentElement> prevElem, bool addChildsOfJustificationElem)
        {
            if (!addChildsOfJustificationElem)
            {
                return prevElem.Key.GetRangeOfText().End;
            }
            else if (prevElem.Child != null)
            {
                return prevElem.GetLastChild().Key.GetRangeOfText().End;
            }
            return 0;
        }
        /// <summary>
        /// Trims form-feed characters (Word's page and section breaks) at both ends, then adds the
        /// range as a zalacznik with a new id and the given paragraph number at the start of the
        /// first zalaczniki element, so an island added later ends up before earlier ones. Returns
        /// "" when something was written and null when the range holds only whitespace.
        /// </summary>
        private static string CreateIsland(Range range, XElement xml, int start, int end, int parNr)
        {

            if (range.Text.Trim().IsNotNullOrEmpty())
            {
                if (range.Text.EndsWith("\f"))
                {
                    // Example: a range 100..150 whose text ends in "\f" becomes 100..149; one
                    // ending in "\f\r" becomes 100..148.
                    range = range.Document.Range(start, end - 1);
                }
                else if (range.Text.EndsWith("\f\r"))
                {
                    range = range.Document.Range(start, end - 2);
                }

                // Start and end are re-read so that the leading trim works on the already trimmed
                // range.
                start = range.Start;
                end = range.End;

                if (range.Text.StartsWith("\f"))
                {
                    range = range.Document.Range(start + 1, end);
                }
                else if (range.Text.StartsWith("\r\f"))
                {
                    range = range.Document.Range(start + 2, end);
                }



                var island = CreateIslandOfRange(range);

                // Requires a zalaczniki element directly under xml; the island goes before any
                // attachments already there.
                xml.Elements(N("zalaczniki")).FirstOrDefault().AddFirst(new XElement(N("zalacznik"), island, new XAttribute("id", GetIdentifier()), new XAttribute("akapit_nr", parNr)));
                return "";
            }

            return null;
        }

        /// <summary>
        /// Adding table.
        /// </summary>
        private static XElement CreateTableFromNewElement(XElement xml, ITreeElem<IDocumentElement> node, List<IWordSection> sections, XElement newEl, bool hasTable)
        {
            if (hasTable)
            {
                Table tab = null;

                try
                {
                    if (node.Key.ParagraphTextInWord.IsNotNull() && node.Key.ParagraphTextInWord.ParagraphTextInWord.IsNotNull() && node.Key.ParagraphTextInWord.ParagraphTextInWord.Paragraphs.IsNotNull() && node.Key.ParagraphTextInWord.ParagraphTextInWord.Paragraphs.Count > 0)
                    {
                        if (node.Key.ParagraphTextInWord.ParagraphTextInWord.Paragraphs.IsNotNull() && node.Key.ParagraphTextInWord.ParagraphTextInWord.Paragraphs.Count > 0)
                        {
                            foreach (Paragraph para in node.Key.ParagraphTextInWord.ParagraphTextInWord.Paragraphs)
                            {
                                if (para.Range.Tables.Count > 0)
                                {
                                    tab = para.Range.Tables[1];
                                    break;
                                }
                            }
                        }
                        if (tab.IsNull())
                        {
                            Paragraph para = (Paragraph)node.Key.ParagraphTextInWord.ParagraphTextInWord.Paragraphs.Last;
                            var nextPara = para.Next();
                            if (nextPara.IsNotNull())
                            {
                                if (nextPara.Range.Tables.Count > 0)
                                {
                                    tab = nextPara.Range.Tables[1];
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
                if (tab.IsNotNull())
                {
                    // The table gets the paragraph number after the node's own, e.g. 9 for a node
                    // at paragraph 8.
                    var tableXml = CreateTable(tab, node.ParagraphNumberInWord + 1, xml, node.Key.ParagraphTextInWord.ParagraphTextInWord.Document, sections);

                    // Tables not marked as signature tables go with newEl: a title gets the table
                    // as a following sibling, any other element gets it as its last child. For a
                    // title, newEl then becomes the single added item or, when there are several,
                    // the first element of the last item, so later siblings follow the table.
                    if (node.Key.Table is null || !(node.Key.Table.SignatureTable))
                    {
                        // Dodaj tabelę w odpowiednie miejsce w XMl-u:
                        if (newEl.Name == N("tytul"))
                        {
                            // Dla tytułu tabelę należy dodać na tym samym poziomie:
                            newEl.AddAfterSelf(tableXml);

                            // Jeżeli tytuł jest tylko w jednym akapicie, to weź od razu dodaną tabelę
                            // Jeżeli jest w dwóch akapitach, to weź ten o największym indeksie:
                            newEl = tableXml.Count() == 1 ? tableXml.Last() as XElement : (tableXml.Last() as XElement[]).First();
                        }
                        else
                        {
                            newEl.Add(tableXml);
                        }
                    }
                    else
                    {
                        // Tabela w bloku podpisu
                        var signatures = xml.Descendants(N("podpisy")).FirstOrDefault();
                        // Signature tables go into the first podpisy element, which is then
                        // flagged w-tabeli="tak".
                        signatures.Add(tableXml);
                        signatures.SetAttributeValue("w-tabeli", "tak");
                    }
                }
            }

            return newEl;
        }

        /// <summary>
        /// Reports whether the paragraph right after the node's first paragraph holds a table. The
        /// check runs only when the node has no parent-child structure element or its first child
        /// sits on a different tree paragraph; otherwise, or when Word throws, the hasTable passed
        /// in is returned.
        /// </summary>
        private static bool ParseElementHasTable(ITreeElem<IDocumentElement> node, bool hasTable)
        {
            try
            {
                if (node.Key.ParentChildStructureElem is null ||
                    node.Key.ParentChildStructureElem is not null && (node.Child is null || node.Child.ParagraphNumberOnTree != node.ParagraphNumberOnTree))
                {
                    var firstPara = (Paragraph)node.Key.ParagraphTextInWord.ParagraphTextInWord.Paragraphs.First;
                    object unit = 1;
                    var nextParaAfterFirst = firstPara.Next(ref unit);

                    hasTable = nextParaAfterFirst.Range.Tables.Count > 0;
                }
            }
            catch
            {

            }

            return hasTable;
        }

        /// <summary>
        /// Adds the tree node's id only when the element has none yet, and applies formatting only
        /// in that case, so an element reached twice gets both once.
        /// </summary>
        private static void AppendIdAttributeToNewElementFromTreeNode(ITreeElem<IDocumentElement> node, XElement newEl)
        {
            if (newEl.IsNotNull() && newEl.Attribute("id").IsNull() && node.NodeId.IsNotNull())
            {
                newEl.Add(new XAttribute("id", node.NodeId.ToString()));
                AddFormatting(newEl, node);
            }
        }

        /// <summary>
        /// Fallback for writers that return null: takes the first element carrying the node's Word
        /// paragraph number, and an akapit match is replaced by its parent so the anchor is the
        /// unit holding the paragraph; with no match newEl stays null.
        /// </summary>
        private static XElement ParseAndSetElementWhenIsNull(XElement xml, ITreeElem<IDocumentElement> node, XElement newEl)
        {
            if (newEl.IsNull())
            {
                var elements = FindElementsByParagraphNr(xml, node.ParagraphNumberInWord);

                if (elements.Count() > 0)
                {
                    var firstElemOfList = elements.FirstOrDefault<XElement>();
                    if (firstElemOfList.IsNotNull())
                    {
                        if (firstElemOfList.Name.LocalName == "akapit")
                        {
                            newEl = firstElemOfList.Parent;
                        }
                        else
                        {
                            newEl = firstElemOfList;
                        }
                    }
                }
            }
            return newEl;
        }

        /// <summary>
        /// Writes the title node, then replaces the first text node in it that equals the
        /// przedmiot_regulacji attribute's empty-text description or its value in the document with
        /// the placeholder [TYTUL]; without that attribute the output is left as written.
        /// </summary>
        private static void WriteDocumentTitle(XElement xml, XElement parent, XElement previous, ITreeElem<IDocumentElement> node, List<IWordSection> sections, List<IDocGroupAttribute> attributes, out XElement newEl, out bool childOfNodeSavedAsNodeText)
        {
            newEl = WriteNode(xml, parent, previous, node, sections, out childOfNodeSavedAsNodeText);

            //Użycie w atrybutach "Tytułu"
            var docTitle = (IDocGroupAttribute)attributes.Where(a => a.Symbol == "przedmiot_regulacji").FirstOrDefault();
            if (docTitle.IsNotNull())
            {
                var valueInContext = (XText)newEl.DescendantNodes().Where(x => x is XText && (((XText)x).Value == docTitle.EmptyTextDescription || ((XText)x).Value == docTitle.ValueInDocument)).FirstOrDefault();
                if (valueInContext.IsNotNull())
                {
                    valueInContext.Value = "[TYTUL]";
                }
            }

        }
    }
}
