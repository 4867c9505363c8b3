/*
 * Builds parts of an XML export from a Word document: paragraph and section formatting records in
 * a separate formatting XML, files for pictures and binary attachments pulled from a range's
 * Office XML package, and link elements that point at those files. The methods share static state:
 * the formatting XML with its current section element, the list of pictures saved for the current
 * range, the list of attachment file paths and the export xmlDocument. SavePicturesOfRange writes
 * the files and returns XmlPicture items carrying relationship ids; GetPictureElement later
 * matches a drawing's embed id against those items to emit a link. AddSectionToFormattingXML opens
 * a section that later AddFormatting calls append paragraph records to. Other helpers convert Word
 * paragraph numbers to tree numbers, trim a range before a binary attachment, and find export
 * elements by paragraph number.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using Word = Microsoft.Office.Interop.Word;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.DocTree;
using static LegislatorWord.DocTree.Logic.XmlAttribute;

using CommonShared;

namespace LegislatorWord.Xml
    {
    /// <summary>
    /// Klasa statyczna z metodami eksportu XML
    /// </summary>
    public static partial class XmlExportController
        {

        #region Formatowanie - do dostępu aplikacji

        /// <summary>
        /// Dodanie do struktury dla eksportu formatowania wiersza 
        /// </summary>
        /// <param name="newEl"></param>
        /// <param name="node"></param>
        private static bool AddFormatting(XElement newEl, ITreeElem<IDocumentElement> node)
            {
            // When formatting output is off nothing is recorded, and the false result tells the
            // caller that no paragraph record was added.
            if (CreateFormattingXml == true)
                {
                // sekcja
                if (Formatting_CurrectSection.IsNull())
                    {
                    // If no section has been opened yet, one is created from the page setup of the
                    // paragraph's whole document, so paragraph records always have a parent
                    // section.
                    Formatting_CurrectSection = new XElement(N("sekcja"),
                        new XAttribute("margines-lewy", node.Key.ParagraphTextInWord.ParagraphTextInWord.Document.PageSetup.LeftMargin),
                        new XAttribute("margines-prawy", node.Key.ParagraphTextInWord.ParagraphTextInWord.Document.PageSetup.RightMargin),
                        new XAttribute("margines-gorny", node.Key.ParagraphTextInWord.ParagraphTextInWord.Document.PageSetup.TopMargin),
                        new XAttribute("margines-dolny", node.Key.ParagraphTextInWord.ParagraphTextInWord.Document.PageSetup.BottomMargin));
                    FormattingXML.Add(Formatting_CurrectSection);
                    };

                // The id comes from the exported element. Without an id no paragraph record is
                // created and the method returns false.
                string id = null;
                if (newEl.Attributes("id").FirstOrDefault().IsNotNull())
                    id = newEl.Attributes("id").FirstOrDefault().Value;

                // akapit
                if (id != null && FormattingXML.Descendants().Where(q => q.Attribute("id").IsNotNull() && q.Attribute("id").Value == id).FirstOrDefault().IsNull())
                    {
                    // Reached only when no element anywhere in the formatting XML, in any section,
                    // already carries this id. A repeated id therefore adds nothing and the method
                    // returns false.
                    var r = node.Key.ParagraphTextInWord.ParagraphTextInWord;
                    var newFormat = new XElement(N("akapit"));
                    // akapit_nr holds the node's Word paragraph number, the same key
                    // AddFormattingOfNode and FindElementsByParagraphNr search on.
                    newFormat.Add(new XAttribute("akapit_nr", node.ParagraphNumberInWord));
                    newFormat.Add(new XAttribute("id", id));
                    newFormat.Add(new XAttribute("wyrownanie", GetAlignment(r)));
                    // Zero space before, zero space after and a zero first-line indent are left
                    // out, while the left and right indents are written even when they are zero.
                    if (r.ParagraphFormat.SpaceBefore != 0)
                        newFormat.Add(new XAttribute("odstep-przed", r.ParagraphFormat.SpaceBefore));
                    if (r.ParagraphFormat.SpaceAfter != 0)
                        newFormat.Add(new XAttribute("odstep-po", r.ParagraphFormat.SpaceAfter));
                    newFormat.Add(new XAttribute("wciecie-z-lewej", r.ParagraphFormat.LeftIndent));
                    newFormat.Add(new XAttribute("wciecie-z-prawej", r.ParagraphFormat.RightIndent));
                    if (r.ParagraphFormat.FirstLineIndent != 0)
                        newFormat.Add(new XAttribute("wciecie-pierwsza-linia", r.ParagraphFormat.FirstLineIndent));
                    // value stays -1 unless the rule carries a number. Single spacing writes
                    // neither attribute, 1.5 and double write only the type, and an exact 12 pt
                    // rule writes interlinia-typ="dokladnie" with interlinia-co="12".
                    float value = -1;
                    var lineSpacing = GetLineSpacing(r, out value);
                    if (lineSpacing.IsNotNull())
                        newFormat.Add(new XAttribute("interlinia-typ", lineSpacing));
                    if (value > 0)
                        newFormat.Add(new XAttribute("interlinia-co", value));
                    // The record is appended to whichever section is current, so record order
                    // follows call order.
                    Formatting_CurrectSection.Add(newFormat);
                    return true;
                    }
                }
            return false;
            }

        /// <summary>
        /// Dodanie elementu odpowiedniego wiersza do xml formatowania
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="node"></param>
        private static bool AddFormattingOfNode(XElement xml, ITreeElem<IDocumentElement> node)
            {
            // The paragraph's element is looked up by akapit_nr in the given xml and passed to
            // AddFormatting, which needs that element to carry an id.
            if (CreateFormattingXml == true)
                {
                if (node.NodeId.IsNotNull() && node.NodeId.IsNotNull())
                    {
                    // The comparison is on text, so node paragraph 7 matches only an attribute
                    // written as "7". The first match in document order is used.
                    var newEl = xml.Descendants().Where(q => q.Attribute("akapit_nr").IsNotNull() && q.Attribute("akapit_nr").Value == node.ParagraphNumberInWord.ToString()).FirstOrDefault();
                    if (newEl.IsNotNull())
                        {
                        return AddFormatting(newEl, node);
                        }
                    }
                }
            return false;
            }

        /// <summary>
        /// Pobranie sposobu ustawienia interlini dla akapitu
        /// </summary>
        /// <param name="r"> Zakres akapitu </param>
        /// <returns></returns>
        private static string GetLineSpacing(Word.Range r, out float value)
            {
            // The -1 default tells the caller that the rule has no numeric spacing value.
            value = -1;
            switch (r.ParagraphFormat.LineSpacingRule)
                {
                case Word.WdLineSpacing.wdLineSpace1pt5:
                    return "poltora-wiersza";
                case Word.WdLineSpacing.wdLineSpaceDouble:
                    return "podwojne";
                case Word.WdLineSpacing.wdLineSpaceAtLeast:
                    value = r.ParagraphFormat.LineSpacing;
                    return "co-najmniej";
                case Word.WdLineSpacing.wdLineSpaceExactly:
                    value = r.ParagraphFormat.LineSpacing;
                    return "dokladnie";
                case Word.WdLineSpacing.wdLineSpaceMultiple:
                    value = r.ParagraphFormat.LineSpacing;
                    return "wielokrotne";
                default:
                    // Single spacing and any rule not listed give null, so no spacing type is
                    // written.
                    return null;
                }
            }
        
        /// <summary>
        /// Dodanie cech sekcji dotyczacych marginesów zapisania
        /// </summary>
        /// <param name="s"></param>
        private static void AddSectionToFormattingXML(IWordSection s)
            {
            if (CreateFormattingXml == true)
                {
                // Replaces the current section with a new one built from this Word section's
                // margins. The previous section element stays in FormattingXML, and later
                // paragraph records go into the new one.
                Formatting_CurrectSection = new XElement(N("sekcja"),
                        new XAttribute("margines-lewy", s.Section.PageSetup.LeftMargin),
                        new XAttribute("margines-prawy", s.Section.PageSetup.RightMargin),
                        new XAttribute("margines-gorny", s.Section.PageSetup.TopMargin),
                        new XAttribute("margines-dolny", s.Section.PageSetup.BottomMargin));
                FormattingXML.Add(Formatting_CurrectSection);
                };
            }

        /// <summary>
        /// Zamiana wartości wyrównania na nazwę wyrównania w eksporcie
        /// </summary>
        /// <param name="alignVal"></param>
        /// <returns></returns>
        private static string GetAlign(string alignVal)
            {
            // Only "both", "right" and "center" are recognised. Any other value, including null,
            // maps to "do-lewej"; for example "both" gives "wyjustowane".
            string align = "do-lewej";
            if (alignVal == "both")
                align = "wyjustowane";
            else if (alignVal == "right")
                align = "do-prawej";
            else if (alignVal == "center")
                align = "wysrodkowane";
            return align;
            }

        #endregion

        #region Prywatne metody

        /// <summary>
        /// Zapisanie obrazów z danego akapitu
        /// </summary>
        /// <param name="xmlDirectory"></param>
        /// <param name="range"></param>
        /// <param name="wordXmlOfRange"></param>
        /// <param name="extension"></param>
        /// <param name="binaryAttachment"></param>
        /// <param name="binaryFileName"></param>
        /// <returns></returns>
        private static List<XmlPicture> SavePicturesOfRange(string xmlDirectory, Word.Range range, string wordXmlOfRange, string extension, bool binaryAttachment, string binaryFileName, bool picturesOfDocument)
            {
            List<XmlPicture> pictures = new List<XmlPicture>();
            // Unless the whole document is being processed, the method returns an empty list when
            // neither the range nor its first paragraph contains an inline shape.
            if (picturesOfDocument == false && range.InlineShapes.Count == 0 && range.Paragraphs.First.Range.InlineShapes.Count == 0)
                return pictures;
            XmlDocument xmlDoc = new XmlDocument();
            // The package XML is saved under a unique temp name and loaded back into an
            // XmlDocument so that XPath with the pkg prefix can be used. The temp file is deleted
            // once the binary scan is done.
            var xmlPicturesFilename = Guid.NewGuid().ToString().Replace("{", string.Empty).Replace("}", string.Empty).ToUpper().Trim() + ".xml";
            var documentFullPath = Path.Combine(Path.GetTempPath(), xmlPicturesFilename);
            XElement.Parse(wordXmlOfRange).Save(documentFullPath);
            xmlDoc.Load(documentFullPath);
            XmlNamespaceManager xmlNsMgr = new XmlNamespaceManager(xmlDoc.NameTable);
            xmlNsMgr.AddNamespace("pkg", "http://schemas.microsoft.com/office/2006/xmlPackage");

            #region Szukanie binariow

            // szukanie binariow
            XmlNodeList nodes = xmlDoc.SelectNodes("//pkg:part[pkg:binaryData]", xmlNsMgr);
            // Each pkg:part that has binaryData is one embedded binary. Its pkg:name gives the
            // part path and its pkg:contentType gives the MIME type.
            foreach (XmlNode n in nodes)
                {
                XmlPicture xmlPicture = new XmlPicture();
                string filename = null;
                string mimeType = null;
                foreach (System.Xml.XmlAttribute attribute in n.Attributes)
                    {
                    if (attribute.Name == "pkg:name")
                        {
                        filename = attribute.Value;
                        }
                    else if (attribute.Name == "pkg:contentType")
                        {
                        mimeType = attribute.Value;
                        }
                    }
                if (filename.ToLower().Contains("excel") == false) // załączniki excel'a nie istotne
                    {
                    // Only the last path segment is kept, so "/word/media/image1.png" becomes
                    // "image1.png". That short name is later matched against relationship targets.
                    string[] splitted = filename.Split('/');
                    filename = splitted[splitted.Count() - 1];
                    byte[] binaryData = Convert.FromBase64String(n.InnerText);
                    // In picture mode each part gets a new name of "Zalacznik" plus a GUID plus
                    // the part's extension. In binary attachment mode every written part uses the
                    // given binaryFileName.
                    if (binaryAttachment == false)
                        xmlPicture.FileName = "Zalacznik" + Guid.NewGuid().ToString() + GetExtension(filename);
                    else
                        xmlPicture.FileName = binaryFileName;
                    bool foundWritable = false;
                    // In binary attachment mode a ".pdf" extension writes only OLE object parts,
                    // cut at the PDF header, and any other extension writes every part that is not
                    // EMF. Outside that mode every part that is not Excel is written.
                    if (binaryAttachment == true)
                        {
                        if (extension == ".pdf")
                            {
                            if (filename.ToLower().Contains("oleobject"))
                                {
                                var newData = StripOleHeader(binaryData);
                                File.WriteAllBytes(Path.Combine(xmlDirectory, xmlPicture.FileName), newData);
                                foundWritable = true;
                                }
                            }
                        else
                            {
                            if (filename.ToLower().Contains(".emf") == false)
                                {
                                File.WriteAllBytes(Path.Combine(xmlDirectory, xmlPicture.FileName), binaryData);
                                foundWritable = true;
                                }
                            }
                        }
                    else
                        {
                        File.WriteAllBytes(Path.Combine(xmlDirectory, xmlPicture.FileName), binaryData);
                        foundWritable = true;
                        }
                    // Only parts that were actually written are counted in imageNr and returned,
                    // each with its short part name and MIME type.
                    if (foundWritable == true)
                        {
                        imageNr++;
                        xmlPicture.Name = filename;
                        xmlPicture.Mime = mimeType;
                        pictures.Add(xmlPicture);
                        };
                    }
                }

            // usunięcie pliku tymczasowego
            FileInfo file = new FileInfo(documentFullPath);
            // The temp copy is needed only for the XPath scan above, so it is deleted here.
            file.Delete();

            #endregion

            #region Szukanie powiązań

            // szukanie powiązań
            if (pictures.Count > 0)
                {
                // The package is parsed again and searched for every Relationships element. For
                // each picture, the first Relationship whose Target ends with "/" plus the part
                // name supplies the Id, so Target "media/image1.png" gives image1.png the Id
                // "rId5". GetPictureElement matches on that Id.
                var xmlRels = XElement.Parse(wordXmlOfRange.Trim()).Descendants().Where(x => x.Name == XName.Get("Relationships", NAMESPACE_W_RS));
                foreach (var p in pictures)
                    {
                    foreach (XElement rels in xmlRels)
                        {
                        var xmlRel = rels.Descendants(XName.Get("Relationship", NAMESPACE_W_RS)).Where(v => v.Attribute("Target") != null && v.Attribute("Target").Value.EndsWith("/" + p.Name)).FirstOrDefault();
                        if (xmlRel != null)
                            {
                            p.Id = xmlRel.Attribute("Id").Value;
                            break;
                            }
                        };
                    };
                };

            #endregion

            // A picture with no matching relationship is still returned, with its Id left unset.
            return pictures;
            }

        private static string GetExtension(string name)
            {
            // Returns the text after the last dot with a dot in front, so "image1.png" gives
            // ".png". A name with no dot gives "." followed by the whole name.
            string[] strs = name.Split('.');
            string extension = "";
            extension = strs[strs.Length - 1];
            return "." + extension;
            }

        /// <summary>
        /// Ciecie bajtow odpowiednio dobrane, aby wyciac odpowiednie pdf
        /// </summary>
        /// <param name="fileData"></param>
        /// <returns></returns>
        public static byte[] StripOleHeader(byte[] fileData)
            {
            // Any failure, including a missing "%PDF" marker, returns the input array unchanged.
            try
                {

                // Search the file's hex data for the start of a PDF raw stream.
                // It's offset identifies were to cut.  This could be done much 
                // faster by searching hex instead of ascii, but doing the search
                // this way keeps it simple while still working.
                int offset = -1;
                // The bytes are decoded as Latin-1 text, one char per byte, so that "%PDF" can be found with IndexOf.
                // The index found is then used as the byte offset to cut at.
                string dataString = Encoding.GetEncoding(28591).GetString(fileData);

                // The first occurrence is used. Because each char stands for one byte, a marker at
                // index 40 in 1000 bytes gives a 960-byte result that starts with "%PDF".
                if (dataString.IndexOf("%PDF") != -1)
                    {
                    offset = dataString.IndexOf("%PDF");
                    };

                if (offset == -1)
                    throw new Exception("Could not find PDF Header");

                // Copy the offset data out to a new byte[] array.
                byte[] bytesOnly = new byte[fileData.Length - offset];
                Array.Copy(fileData, offset, bytesOnly, 0, fileData.Length - offset);
                return bytesOnly;
                }
            catch (Exception)
                {
                return fileData;
                }
            }

        /// <summary>
        /// Pobranie elementu obrazka
        /// </summary>
        /// <param name="picture"></param>
        /// <returns></returns>
        private static object GetPictureElement(XElement drawing, XElement picture)
            {
            // Handles two picture forms. A DrawingML blip takes its id from r:embed and its size
            // from wp:extent cx/cy in EMU. VML imagedata takes its id from r:id and its size from
            // the width and height in the picture's style attribute, in points.
            XElement element = null;
            int height = 0;
            int width = 0;
            string id = "";
            var xmlBlip = picture.Descendants(XName.Get("blip", "http://schemas.openxmlformats.org/drawingml/2006/main")).FirstOrDefault();
            if (xmlBlip != null)
                {
                id = xmlBlip.Attribute(XName.Get("embed", NAMESPACE_W_R)).Value;
                var xmlSize = drawing.Descendants(XName.Get("extent", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing")).FirstOrDefault();
                // The first extent under the drawing gives the size: cy is the height and cx is
                // the width.
                height = EMU2Pixels(Convert.ToInt64(xmlSize.Attribute("cy").Value));
                width = EMU2Pixels(Convert.ToInt64(xmlSize.Attribute("cx").Value));
                }
            else
                {
                // VML fallback: the imagedata is searched under the drawing, while the style is
                // read from the picture element itself.
                xmlBlip = drawing.Descendants(XName.Get("imagedata", NAMESPACE_V)).FirstOrDefault();
                if (xmlBlip != null)
                    {
                    id = xmlBlip.Attribute(XName.Get("id", NAMESPACE_W_R)).Value;
                    var style = picture.Attribute(XName.Get("style")).Value;
                    string h = "";
                    string w = "";
                    // Each part of the style split on ';' must be exactly "width:…pt" or
                    // "height:…pt". For example "width:150pt;height:75.5pt" gives w "150" and h
                    // "75.5".
                    foreach (var styleMeasure in style.Split(';'))
                        {
                        Regex regex = new Regex(@"^((width)|(height))\:(?<SIZE>[0-9]+\.?[0-9]*)pt$", RegexOptions.IgnoreCase);
                        Match match = regex.Match(styleMeasure);
                        if (match.Success)
                            {
                            string size = match.Groups["SIZE"].Value;
                            if (styleMeasure.StartsWith("width"))
                                w = size;
                            else if (styleMeasure.StartsWith("height"))
                                h = size;
                            }
                        }
                    // The invariant culture makes '.' the decimal separator whatever the machine's
                    // locale.
                    height = Points2Pixels(double.Parse(h, System.Globalization.CultureInfo.InvariantCulture));
                    width = Points2Pixels(double.Parse(w, System.Globalization.CultureInfo.InvariantCulture));
                    }
                }
            if (xmlBlip.IsNotNull())
                {
                XmlPicture picEl = null;
                // The id is looked up among the pictures saved for the current range. The first
                // XmlPicture with an equal Id wins.
                foreach (var f in PicturesOfRange)
                    {
                    if (f.Id == id)
                        {
                        picEl = f;
                        break;
                        }
                    }
                if (picEl.IsNotNull())
                    {
                    // The link targets the saved file name, uses type "zalacznik" and carries the
                    // size converted to pixels. The file's full path is also added to the
                    // attachment list for the document.
                    element = new XElement(N("link"),
                        new XAttribute("cel", picEl.FileName),
                        new XAttribute("typ", "zalacznik"),
                        new XAttribute("mime", picEl.Mime),
                        new XAttribute("wysokosc", height),
                        new XAttribute("szerokosc", width));
                    attachmentsFilesOfDocument.Add(Path.Combine(xmlDirectory, picEl.FileName));
                    }
                }
            // The result is null when neither a blip nor VML image data was found, or when no saved picture matches the id.
            return element;
            }

        #region Załaczniki - modyfikacja zakresu

        /// <summary>
        /// Pobranie zakresu dla danego zakresu bez załącznika binarnego i obrazu załącznika
        /// </summary>
        /// <param name="range"> Zakres </param>
        /// <param name="tree"> Drzewo </param>
        /// <param name="binAttPar"> Akapit zawierajacy załącznik binarny w formie obiektu </param>
        public static Word.Range GetRangeWithoutBinaryInfo(Word.Range range, ITreeElem<IDocumentElement> tree, Word.Paragraph binAttPar,out string binAttachmentName, out string binAttachmentTitle)
            {
            binAttachmentName = null;
            binAttachmentTitle = null;
            // Early exit: if the paragraph mentions "zal" or "zał" and none of its content
            // controls has a tag starting with "zal_bin", the range is returned unchanged. The
            // flag contentControlFound is true exactly when no such control exists.
            if(binAttPar.Range.Text != null)
                {
                if (binAttPar.Range.Text.ToLower().Contains("zal") || binAttPar.Range.Text.ToLower().Contains("zał"))
                    {
                    bool contentControlFound = true;
                    foreach (Word.ContentControl cC in binAttPar.Range.ContentControls)
                        {
                        var tag = cC.Tag?.ToLower();
                        if (tag != null && tag.StartsWith("zal_bin"))
                            {
                            contentControlFound = false;
                            break;
                            }
                        }
                    if (contentControlFound == true)
                        return range;
                    }
                }
            // Works on a duplicate so the caller's range keeps its bounds.
            var r = range.Duplicate;
            int nonTablePNR;
            // The paragraph's Word number is converted to tree numbering, with table paragraphs
            // left out, so its tree node can be found.
            int nPNR = GetTreeParagraphNr(GetParagraphNr(binAttPar), binAttPar.Range.Document, null, false, out nonTablePNR);
            var node = tree.GetTreeElemOfParagraph(nPNR);
            // Trimming happens only when the node has a parent and is not itself an attachment or
            // an attachment of an attachment. The parent's text starts the attachment name.
            if (node.Parent != null && node.Key.StructureElem.Symbol != "zalacznik" && node.Key.StructureElem.Symbol != "zalacznik_zalacznika")
                {
                var parent = node.Parent;
                binAttachmentName = parent.Key.ParagraphTextInWord.Text;
                    List<ITreeElem<IDocumentElement>> elems = new List<ITreeElem<IDocumentElement>>();
                // Siblings are collected from the parent's first child onward. If that first child
                // is the node itself, the list stays empty.
                if (parent.Child != null && parent.Child != node)
                    {
                    elems.Add(parent.Child);
                    elems = elems.Concat(parent.Child.GetNextElems()).ToList();
                    }
                bool titleTemp = false;
                // Siblings before the node are walked in order. A sibling whose symbol contains
                // "tytul" sets the title, and the last one wins. Siblings before the first title
                // are appended to the name with no separator, and later non-title siblings are
                // ignored. For example "Załącznik nr 1", "do ustawy" and title "Wzór" give the
                // name "Załącznik nr 1do ustawy".
                foreach(var elem in elems)
                    {
                    if(elem.ParagraphNumberOnTree == node.ParagraphNumberOnTree)
                        {
                        break;
                        }
                    if(elem.Key.StructureElem.Symbol.Contains("tytul"))
                        {
                        binAttachmentTitle = elem.Key.ParagraphTextInWord.Text;
                        titleTemp = true;
                        }
                    else if(titleTemp == false)
                        {
                        binAttachmentName += elem.Key.ParagraphTextInWord.Text;
                        }
                    }
                // The range is cut to end at the paragraph before the parent, which removes the
                // parent heading, its siblings and the object. The method returns null when that
                // end point is not after the range start.
                var nPar = binAttPar.Range.Document.Paragraphs[parent.ParagraphNumberInWord];
                int end = nPar.Previous(System.Type.Missing).Range.End;
                if (r.Start < end)
                    r.SetRange(r.Start, end);
                else
                    return null;
                }
            return r;
            }

        /// <summary>
        /// Pobranie wlasciwego numeru akapitu odpowiadajacego temu zawartemu w drzewie
        /// </summary>
        /// <param name="wordParagraphNr"></param>
        /// <param name="document"></param>
        /// <param name="par"></param>
        /// <param name="beforeParagraph"></param>
        /// <returns></returns>
        private static int GetTreeParagraphNr(int wordParagraphNr, Word.Document document, Word.Paragraph par, bool beforeParagraph, out int nonTableparagraphNrInWord)
            {
            // The out value starts as the input number and changes only on the table-skipping
            // path.
            nonTableparagraphNrInWord = wordParagraphNr;
            // A number one past the last paragraph is brought back by one; with 50 paragraphs, 51
            // becomes 50.
            if(document.Paragraphs.Count < wordParagraphNr)
                wordParagraphNr -= 1;
            // With paragraph number 0 or a document without tables, Word and tree numbers are the
            // same.
            if (wordParagraphNr > 0 && document.Tables.Count > 0)
                {
                if (par.IsNull())
                    {
                    par = document.Paragraphs[wordParagraphNr];
                    }
                if (beforeParagraph == true && par.Range.Tables.Count > 0) // jeżeli przekazany akapit zaczyna się tabelą to nie możemy go brać pod uwagę, tylko na podstawie akapitu za tabelą
                    {
                    // The number moves past the table by adding its paragraph count, and the
                    // method calls itself again. Directly following tables are skipped the same
                    // way, and the out value ends as the first paragraph after them.
                    nonTableparagraphNrInWord = wordParagraphNr + par.Range.Tables[1].Range.Paragraphs.Count;
                    return GetTreeParagraphNr(nonTableparagraphNrInWord, document, null, true, out nonTableparagraphNrInWord);
                    }
                else
                    {
                    // Every paragraph of every table from the document start through par's end is
                    // subtracted. Paragraph 30 with one 8-paragraph table before it gives 22; a
                    // table that contains par also counts.
                    var r = document.Range(0, par.Range.End);
                    int tablesParCount = 0;
                    foreach (Word.Table t in r.Tables)
                        {
                        tablesParCount += t.Range.Paragraphs.Count;
                        }
                    return wordParagraphNr - tablesParCount;
                    }
                }
            return wordParagraphNr;
            }

        /// <summary>
        /// Pobranie numeru akapitu w word na podstawie jego obiektu
        /// </summary>
        /// <param name="par"> Akapit </param>
        private static int GetParagraphNr(Word.Paragraph par)
            {
            // The 1-based Word index is the number of paragraphs from the document start through
            // the end of par.
            var range = par.Range.Document.Range(0, par.Range.End);
            return range.Paragraphs.Count;
            }

        #endregion

        #endregion

        #region Pliki

        public static string GetTempFolder()
            {
            // A shared "LegislatorWord" subfolder of the user's temp path, created on first use.
            var folder = Path.Combine(Path.GetTempPath(), "LegislatorWord");

            if (!Directory.Exists(folder))
                {
                Directory.CreateDirectory(folder);
                }

            return folder;
            }

        public static string GetTempFileName(int nr, string extension)
            {
            // With nr 2 and ".xml" the name is "<ID>_2.xml". An nr of zero or below adds no
            // suffix.
            return Path.Combine(GetTempFolder(), GenerateId() + ((nr > 0) ? "_" + nr.ToString() : "") + extension);
            }

        public static string GenerateId()
            {
            // Produces a new GUID as 36 upper-case characters: hexadecimal digits and hyphens.
            return Guid.NewGuid().ToString().Replace("{", string.Empty).Replace("}", string.Empty).ToUpper().Trim();
            }

        #endregion

        #region Załączniki

        /// <summary>
        /// Pobranie właściwości załącznika
        /// </summary>
        /// <param name="r"> Zakres w jakim badamy </param>
        public static IAttachmentProperties GetPropertiesOfAttachment(Word.Range r)
            {
            IAttachmentProperties props = null;
            // The first content control in the range whose tag starts with the property prefix
            // decides the result. Without one the result is null.
            foreach (Word.ContentControl cC in r.ContentControls)
                {
                if (cC.Tag != null && cC.Tag.StartsWith(propertyFieldPrefix))
                    {
                    props = GetPropertiesOfAttachment(cC.Tag);
                    break;
                    }
                }
            return props;
            }

        /// <summary>
        /// Pobranie właściwości załącznika
        /// </summary>
        /// <param name="tag"> Tag </param>
        /// <returns></returns>
        public static IAttachmentProperties GetPropertiesOfAttachment(string tag)
            {
            IAttachmentProperties props = new AttachmentProperties();
            // Every occurrence of the prefix is removed, then each flag is set by whether its
            // marker appears, so the order of the markers in the tag does not matter.
            tag = tag.Replace(propertyFieldPrefix, "");
            props.ParagraphAttachment = tag.Contains(prop_paragraphAttachment);
            props.Island = tag.Contains(prop_islandAttachment);
            return props;
            }

        #endregion

        #region Pobranie odpowiednich elementów ze struktury eksportu XML'a

        /// <summary>
        /// Pobranie elementu (para) z xml 
        /// </summary>
        /// <param name="wordParNr"></param>
        /// <returns></returns>
        public static XElement GetParagraphXmlFromWord(int wordParNr)
            {
            XElement paragraph = null;
            try
                {
                // Finds the first w:p in the export document whose paragraph-number attribute
                // equals the number as text. Any exception is swallowed and gives null.
                paragraph = (from e in xmlDocument.Descendants(GW("p"))
                             where e.Attributes(PARAGRAPH_NR).FirstOrDefault().IsNotNull()
                             && e.Attributes(PARAGRAPH_NR).FirstOrDefault().Value == wordParNr.ToString()
                             select e).FirstOrDefault();
                }
            catch
                {
                }
            return paragraph;
            }

        /// <summary>
        /// Pobranie elementu (tbl) z xml 
        /// </summary>
        /// <param name="wordParNr"></param>
        /// <returns></returns>
        public static XElement GetTableXmlFromWord(int wordParNr)
            {
            XElement table = null;
            try
                {
                // Returns the first table, in document order, that contains a paragraph with this
                // number. An exception gives null.
                table = (from t in xmlDocument.Descendants(GW("tbl"))
                         from e in t.Descendants(GW("p"))
                         where e.Attributes(PARAGRAPH_NR).FirstOrDefault().Value == wordParNr.ToString()
                         select t).FirstOrDefault();
                }
            catch
                {
                }
            return table;
            }
        #endregion

        #region Do traktowania przestrzeni nazw w eksporcie

        /// <summary>
        /// GW builds names in the Word namespace and G builds names in the export namespace.
        /// </summary>
        private static XName GW(string localName)
            {
            return XName.Get(localName, NAMESPACE_W);
            }

        private static XName G(string localName)
            {
            return XName.Get(localName, NAMESPACE);
            }

        /// <summary>
        /// Odszukanie wszystkich elementów wyszukanych po atrybucie numeru akapitu
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="paragraphNr"></param>
        /// <returns></returns>
        private static IEnumerable<XElement> FindElementsByParagraphNr(XElement xml, int paragraphNr)
            {
            // The attribute is cast to int, so the match is numeric: "07" equals 7. The query runs
            // lazily when enumerated and yields nothing when no element matches.
            var var = xml.Descendants().Where(v => v.Attribute("akapit_nr") != null && (int)v.Attribute("akapit_nr") == paragraphNr);
            if (var != null)
                return var;
            return new List<XElement>();
            }

        #endregion

        #region Rozmair kartki

        private static string GetPageSize(Word.Range range)
            {
            // Only A3 paper in the range's first section is told apart. Any other size, or a null
            // range, is reported as "A4".
            string pageSize = "A4";
            if (range != null && range.Sections[1].PageSetup.PaperSize == Word.WdPaperSize.wdPaperA3)
                pageSize = "A3";
            return pageSize;
            }

        #endregion

        #region Metoda get value ze standardem standard dostępu do zasobów

        private static object GetValue(ITreeElem<IDocumentElement> node)
            {
            try
                {
                // Any failure is rethrown with a "GetValue: " prefix on the message and the
                // original kept as the inner exception.
                return node.Key.Value.Value;
                }
            catch (Exception ex)
                {
                throw new Exception("GetValue: " + ex.Message, ex);
                }
            }

        #endregion

        #region Pobranie atrybutów dla obiektów

        private static List<XAttribute> GetXAttributes(List<IXmlAttribute> list, IDocumentElement docElem)
            {
            try
                {
                // Each attribute's value depends on its ValueType. "characters" uses the
                // attribute's own value, "unitValue" uses the element's Value.Value, and
                // "mainUnitTitle" uses Text.MainUnitTitle. A null value becomes an empty string,
                // and an attribute is skipped when its element or source is missing or its type is
                // not listed.
                var xAttributes = new List<XAttribute>();
                foreach (var att in list)
                    {
                    switch (att.ValueType)
                        {
                        case (XmlAttributeValueType.characters):
                            xAttributes.Add(new XAttribute(att.Name, att.Value ?? string.Empty));

                            break;
                        case (XmlAttributeValueType.unitValue):
                            if (docElem.IsNotNull() && docElem.Value.IsNotNull())
                                {
                                xAttributes.Add(new XAttribute(att.Name, docElem.Value.Value ?? string.Empty));
                                };
                            break;
                        case (XmlAttributeValueType.mainUnitTitle):
                            if (docElem.IsNotNull() && docElem.Text.IsNotNull())
                                {
                                xAttributes.Add(new XAttribute(att.Name, docElem.Text.MainUnitTitle ?? string.Empty));
                                };
                            break;
                        default:
                            break;
                        }
                    }
                return xAttributes;
                }
            catch (Exception ex)
                {
                // Rethrown with the same message and the caught exception kept as the inner one.
                throw new Exception(ex.Message , ex);
                }
            }

        #endregion

        #region Pobranie wyjustowania narzucanego paragrafu

        private static string GetAlignment(Word.Range range)
            {
            // The enum name is lower-cased and checked in order for "left", "right" and "center",
            // so wdAlignParagraphCenter gives "wysrodkowane". Anything else, such as justify or
            // distribute, gives "wyjustowane".
            string alignment = range.ParagraphFormat.Alignment.ToString().ToLower();
            if (alignment.Contains("left"))
                return "do-lewej";
            if (alignment.Contains("right"))
                return "do-prawej";
            if (alignment.Contains("center"))
                return "wysrodkowane";
            return "wyjustowane";
            }

        #endregion

        public static byte[] GetBytes(string str)
            {
            // Copies the raw UTF-16 code units, two bytes per char in the machine's byte order and
            // without a BOM, so "AB" becomes 4 bytes.
            byte[] bytes = new byte[str.Length * sizeof(char)];
            System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
            }

        public static Stream GetStream(string str)
            {
            // A MemoryStream over those bytes, positioned at the start.
            return new MemoryStream(GetBytes(str));
            }
        }
    }
