/*
 * Converts Word Open XML fragments into the export's XML: tables with their rows, cells, borders
 * and merges, footnote and endnote references and texts, and hyperlink fields, and saves equations
 * and charts from a Word range. Tables flow from CreateTableFromTableInTable, which reads the
 * table borders through GetBorders, to GetRowElement for each row and GetCellElement for each
 * cell, which merges cell borders with the table's and calls CreateTableFromTableInTable again for
 * a table nested in a cell. Note references and hyperlinks are parsed from the field instruction
 * held in the element that follows a given run. Building a table repoints the shared
 * PicturesOfRange and EquationsOfRange fields at the document-level collections, and that
 * assignment outlives the call.
 */
using LegislatorWord.Configuration;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Templates;
using Microsoft.Office.Interop.Word;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using Document = Microsoft.Office.Interop.Word.Document;
using Font = Microsoft.Office.Interop.Word.Font;
using OMath = Microsoft.Office.Interop.Word.OMath;
using Range = Microsoft.Office.Interop.Word.Range;

namespace LegislatorWord.Xml
{
    /// <summary>
    /// Ośrodkowa klasa odpowiedzialna za generowanie plików xml
    /// </summary>
    public static partial class XmlExportController
    {
        #region Methods

        /// <summary>
        /// Builds one "tabela-word" element and returns it in a one-element array, so callers can
        /// add it straight as content. The table must have a direct tblGrid child; without one,
        /// reading its elements throws and the exception is rethrown with the original as inner
        /// exception.
        /// </summary>
        private static System.Object[] CreateTableFromTableInTable(string fontSize, XElement tableWordXml, XElement xmlRoot, Microsoft.Office.Interop.Word.Document document, List<IWordSection> sections)
        {
            try
            {
                XElement tableWord = null;
                string toString = tableWordXml.ToString();
                tableWord = tableWordXml;

                // Before cell content is read through GetContentOfParagraph, the range-level
                // picture and equation collections are pointed at the document-level ones; the
                // static fields keep these values after the method returns.
                PicturesOfRange = PicturesOfDocument;
                EquationsOfRange = EquationsOfDocument;
                IEnumerable<XAttribute> listAttribute = new List<XAttribute>();

                // Descendants also searches tables nested in cells, so if the outer table has no
                // tblBorders, the first nested table's borders are used.
                var tableBorder = tableWord.Descendants(GW("tblBorders")).FirstOrDefault();
                // Passed down to GetCellElement, where it decides whether a side missing from a
                // cell's tcBorders takes the table's value or becomes "nie".
                bool existsBorderElem = tableBorder.IsNotNull();
                if (tableBorder != null)
                {
                    listAttribute = GetBorders(tableBorder.Descendants(), true);
                }
                else
                {
                    // A table with no tblBorders gets all four sides "tak". GetCellElement turns
                    // them into "nie" for cells that declare their own borders.
                    listAttribute = new List<XAttribute>(new[] {
                    new XAttribute("obramowanie-dolne", "tak"),
                    new XAttribute("obramowanie-gorne", "tak"),
                    new XAttribute("obramowanie-lewe", "tak"),
                    new XAttribute("obramowanie-prawe", "tak") });

                }

                // The id is a new GUID on every call, so exporting the same table twice gives
                // different ids.
                var tableElement = new XElement(N("tabela-word"),
                    new XAttribute("id", Guid.NewGuid().ToString()),
                    new XAttribute("obramowanie", "tak"),
                    new XAttribute("odleglosc-akapitu", 0),
                    new XAttribute("szerokosc-krawedzi", 0));

                var tblGrid = tableWord.Elements(GW("tblGrid")).FirstOrDefault();
                var columns = new XElement(N("kolumny-podzial"));
                tableElement.Add(columns);
                // Only gridCol children count as columns; any other child of tblGrid is skipped.
                foreach (var centim in tblGrid.Elements())
                {
                    if (centim.Name == GW("gridCol"))
                    {
                        var atr = centim.Attribute(GW("w")).Value;
                        double cm = Convert.ToDouble(atr);
                        columns.Add(new XElement(N("kolumna-szerokosc"), GetSizeInPoints((float)cm)));
                    }
                }


                var tableStyle = tableWord.Descendants(GW("tblStyle")).FirstOrDefault();
                // Only direct tr children are read here; rows of nested tables are handled by the
                // recursive call made from GetCellElement.
                foreach (var row in tableWord.Elements(GW("tr")))
                {
                    var wierszElement = GetRowElement(row, listAttribute, existsBorderElem, xmlRoot, document, sections, fontSize);
                    tableElement.Add(wierszElement);
                }

                return new XElement[] { tableElement };
            }
            catch (Exception ex)
            {
                // Rethrown with the same message and the original as inner exception.
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Maps top, left, right and bottom border elements to "obramowanie-*" attributes; other
        /// elements such as insideH are ignored. For a table, each listed side becomes "nie" when
        /// val is "nil" or "none" and "tak" otherwise. For a cell, a side with val "none" is left
        /// out entirely, so GetCellElement falls back to the table's value, while "nil" gives
        /// "nie". Example for a cell: top="nil" gives top "nie", left="none" gives nothing,
        /// bottom="single" gives "tak".
        /// </summary>
        private static List<XAttribute> GetBorders(IEnumerable<XElement> borderElems, bool bordersofTable)
        {
            var listAttribute = new List<XAttribute>();
            var exsitsLeft = false;
            var existsRight = false;
            var existsTop = false;
            var existsBottom = false;
            var noBorder_borderOfCell = new List<string>() { "none" };
            var noBorder_borderOfTable = new List<string>() { "nil" };
            var noBorder = new List<string>() { "nil", "none" };

            foreach (var bordersElem in borderElems)
            {
                if (bordersElem.Name == GW("top"))
                {
                    // For a table the condition is always true. For a cell it drops only "none",
                    // which is what leaves that side open to inheritance.
                    if (bordersofTable || !noBorder_borderOfCell.Contains(bordersElem.Attribute(GW("val")).Value))
                    {
                        listAttribute.Add(new XAttribute("obramowanie-gorne", (bordersofTable ? noBorder.Contains(bordersElem.Attribute(GW("val")).Value) : noBorder_borderOfTable.Contains(bordersElem.Attribute(GW("val")).Value)) ? "nie" : "tak"));
                        existsTop = true;
                    }
                }
                else if (bordersElem.Name == GW("left"))
                {
                    if (bordersofTable || !noBorder_borderOfCell.Contains(bordersElem.Attribute(GW("val")).Value))
                    {
                        listAttribute.Add(new XAttribute("obramowanie-lewe", (bordersofTable ? noBorder.Contains(bordersElem.Attribute(GW("val")).Value) : noBorder_borderOfTable.Contains(bordersElem.Attribute(GW("val")).Value)) ? "nie" : "tak"));
                        exsitsLeft = true;
                    }
                }
                else if (bordersElem.Name == GW("right"))
                {
                    if (bordersofTable || !noBorder_borderOfCell.Contains(bordersElem.Attribute(GW("val")).Value))
                    {
                        listAttribute.Add(new XAttribute("obramowanie-prawe", (bordersofTable ? noBorder.Contains(bordersElem.Attribute(GW("val")).Value) : noBorder_borderOfTable.Contains(bordersElem.Attribute(GW("val")).Value)) ? "nie" : "tak"));
                        existsRight = true;
                    }
                }
                else if (bordersElem.Name == GW("bottom"))
                {
                    if (bordersofTable || !noBorder_borderOfCell.Contains(bordersElem.Attribute(GW("val")).Value))
                    {
                        listAttribute.Add(new XAttribute("obramowanie-dolne", (bordersofTable ? noBorder.Contains(bordersElem.Attribute(GW("val")).Value) : noBorder_borderOfTable.Contains(bordersElem.Attribute(GW("val")).Value)) ? "nie" : "tak"));
                        existsBottom = true;
                    }
                }
            }

            // Only table borders are completed to all four sides with "tak". A cell list holds
            // just the sides it declares.
            if (bordersofTable)
            {
                if (!existsTop)
                {
                    listAttribute.Add(new XAttribute("obramowanie-gorne", "tak"));
                }

                if (!existsBottom)
                {
                    listAttribute.Add(new XAttribute("obramowanie-dolne", "tak"));
                }

                if (!exsitsLeft)
                {
                    listAttribute.Add(new XAttribute("obramowanie-lewe", "tak"));
                }

                if (!existsRight)
                {
                    listAttribute.Add(new XAttribute("obramowanie-prawe", "tak"));
                }
            }

            return listAttribute;
        }

        /// <summary>
        /// Builds a "wiersz" element from the row's direct tc children, then adds its height. Cells
        /// are built first and do not depend on the height.
        /// </summary>
        private static XElement GetRowElement(XElement row, IEnumerable<XAttribute> bordersOfTable, bool bordersOfTableExistInWordXml, XElement xmlRoot, Microsoft.Office.Interop.Word.Document document, List<IWordSection> sections, string fontSize)
        {
            var wierszElement = new XElement(N("wiersz"));
            foreach (var cell in row.Elements(GW("tc")))
            {
                var cellElement = GetCellElement(cell, bordersOfTable, bordersOfTableExistInWordXml, xmlRoot, document, sections, fontSize);
                wierszElement.Add(cellElement);
            }

            try
            {


                // Descendants could reach a trHeight inside a table nested in a cell when the row
                // itself has none, because the row's own trPr comes first in document order only
                // if it exists.
                var trHeight = row.Descendants(GW("trHeight")).FirstOrDefault();
                if (trHeight.IsNotNull())
                {
                    // Example: val="400" with hRule="exact" gives wysokosc = GetSizeInPoints(400)
                    // and wysokosc-typ "exact". With no hRule, the type is written as "auto".
                    var wysokoscRzeczywista = (float)Convert.ToDouble(trHeight.Attribute(GW("val")).Value);
                    var wysokosc = GetSizeInPoints(wysokoscRzeczywista);
                    wierszElement.Add(new XAttribute("wysokosc", wysokosc));
                    if (trHeight.Attribute(GW("hRule")).IsNotNull())
                    {
                        wierszElement.Add(new XAttribute("wysokosc-typ",
                                                         trHeight.Attribute(GW("hRule")).Value));
                    }
                    else
                    {
                        wierszElement.Add(new XAttribute("wysokosc-typ", "auto"));
                    }
                }
            }
            catch
            {
            }
            // Any failure while reading the height is swallowed, so the row is still returned,
            // possibly with no height attributes.
            return wierszElement;
        }

        /// <summary>
        /// Builds a "komorka" element: width, vertical alignment, merged borders, horizontal and
        /// vertical merge, text direction, alignment and font size from the first paragraph, then
        /// the content. A cell without tcPr is read as one with empty properties, and one without
        /// tcW gets no width.
        /// </summary>
        private static XElement GetCellElement(XElement cell, IEnumerable<XAttribute> bordersOfTable, bool bordersOfTableExistInWordXml, XElement xmlRoot, Microsoft.Office.Interop.Word.Document document, List<IWordSection> sections, string fontSize)
        {
            var cellElement = new XElement(N("komorka"));
            var cellProperties = cell.Element(GW("tcPr")) ?? new XElement(GW("tcPr"));

            var cellWidth = cellProperties.Elements(GW("tcW")).FirstOrDefault();
            if (cellWidth != null)
            {
                // The w value is used whatever unit the tcW type attribute names.
                var rozmiarKomorkiRzeczywisty = (float)Convert.ToDouble(cellWidth.Attribute(GW("w")).Value);
                var rozmiarKomorki = GetSizeInPoints(rozmiarKomorkiRzeczywisty);
                cellElement.Add(new XAttribute("szerokosc", rozmiarKomorki));
            }

            var rozmiescenieKomorkiWPionie = cellProperties.Elements(GW("vAlign")).FirstOrDefault();
            // No vAlign or "top" means top; "bottom" means bottom; any other vAlign becomes
            // "wysrodkowane".
            var positionV = "do-gory";
            if (rozmiescenieKomorkiWPionie != null)
            {
                var vAlignValue = rozmiescenieKomorkiWPionie.Attribute(GW("val")).Value;
                positionV = vAlignValue == "bottom"
                    ? "do-dolu"
                    : vAlignValue == "top" ? "do-gory" : "wysrodkowane";
            }
            cellElement.Add(new XAttribute("wyrownanie-w-pionie", positionV));

            IEnumerable<XAttribute> cellBordersElem = new List<XAttribute>();


            var cellBorders = cellProperties.Elements(GW("tcBorders")).FirstOrDefault();
            if (cellBorders != null)
            {
                // A cell border list leaves out "none" sides and undeclared sides; the loop below
                // fills them from the table list.
                cellBordersElem = GetBorders(cellBorders.Descendants(), false);


                var cellBordersAttributesAfterChange = new List<XAttribute>();
                // The result keeps exactly the sides listed for the table, which GetBorders(true)
                // or the default list always fills to four. For each side, the cell's own
                // attribute wins. Otherwise the table's value is used when the table had
                // tblBorders, and "nie" when it did not. Example: a table without tblBorders and a
                // cell with only bottom="single" gives bottom "tak" and the other three sides
                // "nie".
                foreach (var tableBorderAttr in bordersOfTable)
                {
                    var t = false;
                    foreach (var cellBorderAttr in cellBordersElem)
                    {
                        if (cellBorderAttr.Name == tableBorderAttr.Name)
                        {
                            t = true;
                            cellBordersAttributesAfterChange.Add(cellBorderAttr);
                            break;
                        }

                    }
                    if (!t)
                    {
                        if (bordersOfTableExistInWordXml)
                        {
                            cellBordersAttributesAfterChange.Add(tableBorderAttr);
                        }
                        else
                        {
                            var noBorderAttr = new XAttribute(tableBorderAttr.Name, tableBorderAttr.Value);
                            // A separate attribute is used, so the table-level attribute
                            // shared by other cells of the same table keeps its value.
                            noBorderAttr.Value = "nie";
                            cellBordersAttributesAfterChange.Add(noBorderAttr);
                        }
                    }

                }

                cellBordersElem = cellBordersAttributesAfterChange;
            }
            else
            {
                // A cell without tcBorders takes the table's attributes as they are. LINQ to XML
                // adds a copy of an attribute that already has a parent, so every cell gets its
                // own copies.
                cellBordersElem = bordersOfTable;
            }

            cellElement.Add(cellBordersElem);

            var cellScaleHorizontalElement = cellProperties.Elements(GW("gridSpan")).FirstOrDefault();
            if (cellScaleHorizontalElement != null)
            {
                // The span count is copied as is, for example "2" for a cell covering two grid
                // columns.
                cellElement.Add(new XAttribute("scal-poziomo", cellScaleHorizontalElement.Attribute(GW("val")).Value));
            }


            var cellScaleVertical = cellProperties.Elements(GW("vMerge")).FirstOrDefault();
            var cellScaleVerticalAll = false;
            if (cellScaleVertical != null)
            {
                var val = cellScaleVertical.Attribute(GW("val"));

                // vMerge val="restart" marks the top cell of a vertical merge. A vMerge with no
                // val or with any other value marks a continuation cell.
                if (val != null && val.Value == "restart")
                {
                    cellElement.Add(new XAttribute("scal-pionowo-start", "tak"));
                }
                else
                {
                    cellElement.Add(new XAttribute("scalona-pionowo", "tak"));
                    // For continuation cells, alignment stays "do-lewej" and no font size is
                    // written, because their first paragraph is not read.
                    cellScaleVerticalAll = true;
                }
            }

            var textDirection = cellProperties.Descendants(GW("textDirection")).FirstOrDefault();
            if (textDirection.IsNotNull())
            {
                try
                {
                    string textDirectionValue = textDirection.Attribute(GW("val")).Value;
                    if (!string.IsNullOrEmpty(textDirectionValue))
                    {
                        // Only btLr and tbRl are mapped; any other direction adds no attribute. A
                        // textDirection without val throws inside the try and is ignored.
                        if (textDirectionValue == "btLr")
                        {
                            textDirectionValue = "dol-gora";
                        }
                        else if (textDirectionValue == "tbRl")
                        {
                            textDirectionValue = "gora-dol";
                        }

                        else
                        {
                            textDirectionValue = "";
                        }

                        if (!string.IsNullOrEmpty(textDirectionValue))
                        {
                            cellElement.Add(new XAttribute("kierunek-tekstu", textDirectionValue));
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            var positionOfText = "do-lewej";
            var sizeOfFont = "";
            if (!cellScaleVerticalAll)
            {
                // Requires the cell to have a direct p child; the first one decides the cell's
                // alignment and font size.
                var cellFirstParagraph = cell.Elements(GW("p")).FirstOrDefault();
                var cellFirstParagraphProperties = cellFirstParagraph.Elements(GW("pPr")).FirstOrDefault();
                if (cellFirstParagraphProperties != null)
                {
                    var jc = cellFirstParagraphProperties.Elements(GW("jc")).FirstOrDefault();
                    if (jc != null)
                    {
                        string txtAlignony = jc.Attribute(GW("val")).Value;
                        // Only "both", "right" and "center" change the default. "left", "start" or
                        // any other value leave "do-lewej".
                        if (txtAlignony == "both")
                        {
                            positionOfText = "wyjustowane";
                        }
                        else if (txtAlignony == "right")
                        {
                            positionOfText = "do-prawej";
                        }
                        else if (txtAlignony == "center")
                        {
                            positionOfText = "wysrodkowane";
                        }
                    }
                }

                // The first sz anywhere in the first paragraph may come from the paragraph mark's
                // run properties or from a run. The value is in half-points and is divided with
                // integer division: sz="24" gives "12", sz="23" gives "11".
                var firstRow = cellFirstParagraph.Descendants(GW("sz")).FirstOrDefault();
                if (firstRow != null)
                {
                    sizeOfFont = firstRow.Attribute(GW("val")).Value;
                    sizeOfFont = (Convert.ToInt16(sizeOfFont) / 2).ToString();
                }
                else
                {
                    // Without any sz, the caller's font size is used. If that is also null or
                    // empty, no rozmiar-czcionki attribute is written.
                    sizeOfFont = fontSize;
                }
            }

            cellElement.Add(new XAttribute("wyrownanie", positionOfText));
            if (!string.IsNullOrEmpty(sizeOfFont))
                cellElement.Add(new XAttribute("rozmiar-czcionki", sizeOfFont));

            // Direct p and tbl children are taken in document order; other children of the cell
            // are skipped.
            var cellParagraphs = cell.Elements().Where(a => a.Name == GW("p") || a.Name == GW("tbl"));
            if (cellParagraphs != null)
            {
                // Nested tables count too, so a cell with one paragraph and one table wraps each
                // of them in its own "akapit".
                bool isTherePargraph = cellParagraphs.Count() > 1;
                foreach (var p in cellParagraphs)
                {
                    if (p.Name == GW("tbl"))
                    {
                        // A nested table gets the caller's font size, not the size just read from
                        // this cell, and is always wrapped in an "akapit".
                        object[] result = CreateTableFromTableInTable(fontSize, p, xmlRoot, document, sections);
                        if (result != null)
                        {
                            var newPar = new XElement(N("akapit"));
                            newPar.Add(result);
                            cellElement.Add(newPar);
                        }
                        continue;
                    }

                    string align = "";
                    var properties = p.Elements(GW("pPr")).FirstOrDefault();
                    if (properties != null)
                    {
                        var jc = properties.Elements(GW("jc")).FirstOrDefault();
                        if (jc != null)
                        {
                            align = GetAlign(jc.Attribute(GW("val")).Value);
                        }
                    }
                    var parElement = GetContentOfParagraph(xmlRoot, p, document, sections);

                    // With several blocks, each paragraph gets its own "akapit" carrying its own
                    // alignment. A single paragraph is added to the cell directly, and its
                    // alignment only shows through the cell's "wyrownanie".
                    if (isTherePargraph)
                    {
                        var xmlParagraph = new XElement(N("akapit"));
                        xmlParagraph.Add(parElement);
                        cellElement.Add(xmlParagraph);
                        if (align.Length > 0)
                        {
                            xmlParagraph.Add(new XAttribute("wyrownanie", align));
                        }
                    }
                    else
                    {
                        cellElement.Add(parElement);
                    }
                }


            }


            return cellElement;
        }

        /// <summary>
        /// Finds the footnote that a NOTEREF field points to and returns a "przypis" reference
        /// element, or null if no footnote with that bookmark-id is found. The element after run r
        /// must hold the field instruction.
        /// </summary>
        private static object GetNoteReference(XElement xml, List<XElement> runsOfParagraph, XElement r, Microsoft.Office.Interop.Word.Document document)
        {
            try
            {
                string value = (r.NextNode as XElement).Value;
                // Splits on spaces only, skips empty tokens and takes the token after "NOTEREF" in
                // any case. Example: " NOTEREF _Ref12 \h " gives bookmarkId "_Ref12". Without
                // NOTEREF, bookmarkId stays null and nothing matches below.
                string[] splitted = value.Split(' ');
                bool existsNoteReference = false;
                string bookmarkId = null;
                foreach (var s in splitted)
                {
                    if (string.IsNullOrWhiteSpace(s))
                    {
                        continue;
                    }

                    if (s.ToLower() == "noteref")
                    {
                        existsNoteReference = true;
                    }
                    else if (existsNoteReference)
                    {
                        bookmarkId = s;
                        break;
                    }

                }

                // The whole output tree is searched first. If nothing is found, the paragraph's
                // runs are searched, since they may hold footnotes that are not yet attached to
                // the tree.
                XElement bookmark = xml.Descendants(G("przypis"))
                    .Where(v => v.Attribute("bookmark-id") != null &&
                        (string)v.Attribute("bookmark-id") == bookmarkId)
                    .FirstOrDefault();

                if (bookmark == null)
                {
                    foreach (var runOfParagraph in runsOfParagraph)
                    {
                        bookmark = runOfParagraph.DescendantsAndSelf(G("przypis"))
                                   .Where(v => v.Attribute("bookmark-id") != null &&
                                       (string)v.Attribute("bookmark-id") == bookmarkId)
                                   .FirstOrDefault();
                        if (bookmark != null)
                        {
                            break;
                        }
                    }
                }

                if (bookmark != null)
                {
                    XAttribute nr = bookmark.Attribute("nr");
                    XAttribute id = bookmark.Attribute("id");
                    // The footnote's nr attribute is copied onto the reference, and ref takes the
                    // footnote's id.
                    XElement noteElem = new XElement(
                    N("przypis"),
                    new XAttribute("odsylacz", "tak"),
                    nr,
                    new XAttribute("ref", id.Value));
                    return noteElem;
                }
                else
                {
                    return null;
                }


            }
            catch (Exception er)
            {
                throw new Exception(er.Message, er);
            }
        }

        /// <summary>
        /// Copies the text of one footnote or endnote, found by its w:id equal to nr, into a new
        /// "tresc-przypisu" under the first "tresc-przypisow" element of xml. If the notes part,
        /// the note or the container is missing, nothing is added.
        /// </summary>
        private static void WriteContentOfNote(XElement xml, bool footNote, Microsoft.Office.Interop.Word.Document document, int nr,
                                        string noteId, List<IWordSection> sections)
        {
            try
            {
                var notesName = footNote ? "footnotes" : "endnotes";
                var noteElementName = footNote ? "footnote" : "endnote";

                // The whole document's WordOpenXML is serialized and parsed again on every call.
                XElement openXmlXmlElement =
                     XElement.Parse(document.WordOpenXML.Trim())
                     .Descendants()
                     .Where(x => x.Name == GW(notesName)).FirstOrDefault();

                if (openXmlXmlElement != null)
                {
                    XElement noteElem =
                        openXmlXmlElement.Descendants(GW(noteElementName))
                            .Where(v => v.Attribute(GW("id")) != null &&
                                        v.Attribute(GW("id")).Value == nr.ToString())
                            .FirstOrDefault();

                    if (noteElem != null)
                    {
                        XElement notesElem = xml.Descendants(G("tresc-przypisow")).FirstOrDefault();
                        if (notesElem != null)
                        {
                            XElement noteContents = new XElement(N("tresc-przypisu"),
                            new XAttribute("id", GetIdentifier()),
                            new XAttribute("nr", nr),
                            new XAttribute("typ", footNote ? "na-stronie" : "koncowy"),
                            new XAttribute("ref", noteId));
                            // The container is added to the tree before its text is built from the
                            // note's paragraphs.
                            notesElem.Add(noteContents);
                            noteContents.Add(GetTextOfNote(xml, noteElem, document, sections));
                        }

                    }
                }
            }
            catch (Exception er)
            {
                throw new Exception(er.Message, er);
            }
        }

        /// <summary>
        /// Returns the converted paragraphs of a note as nested object arrays, or null if none
        /// yield content. Each step wraps the previous result and the new item, and LINQ to XML
        /// flattens nested arrays and skips nulls when they are added. Example: paragraphs a and b
        /// give {{null, akapit(a)}, akapit(b)}.
        /// </summary>
        private static object[] GetTextOfNote(XElement xml, XElement elem, Microsoft.Office.Interop.Word.Document document, List<IWordSection> sections)
        {
            object[] content = null;
            try
            {
                // Descendants also reaches paragraphs inside tables within the note; they are
                // emitted as paragraphs of the note.
                var pars = ((XElement)elem).Descendants(GW("p"));
                if (pars != null)
                {
                    bool isTherePargraph = pars.Count() > 1;
                    foreach (var p in pars)
                    {
                        var parsElems = GetContentOfParagraph(xml, p, document, sections);
                        if (parsElems != null)
                        {
                            if (isTherePargraph)
                            {
                                var xmlParagraph = new XElement(N("akapit"));
                                xmlParagraph.Add(parsElems);
                                content = new object[] { content, xmlParagraph };
                            }
                            else
                            {
                                content = new object[] { content, parsElems };
                            }
                        }

                    }
                }

                return content;
            }
            catch (Exception er)
            {
                // Only the message is kept; the inner exception is not passed on.
                throw new Exception(er.Message);
            }
        }

        /// <summary>
        /// Reads a HYPERLINK field and returns a "link" element with the target and the text of the
        /// field's result runs, or null when no token follows "HYPERLINK".
        /// </summary>
        private static object GetHyperlink(XElement xml, XElement r, Microsoft.Office.Interop.Word.Document document)
        {
            try
            {
                string value = (r.NextNode as XElement).Value;
                // Splitting on spaces keeps quotes, so a token such as "target" in quotes becomes
                // the cel value with its quote marks.
                string[] splitted = value.Split(' ');
                bool existsNoteReference = false;
                string link = null;
                object[] paragraphs = null;
                foreach (var s in splitted)
                {
                    if (string.IsNullOrWhiteSpace(s))
                    {
                        continue;
                    }

                    if (s.ToLower() == "hyperlink")
                    {
                        existsNoteReference = true;
                    }
                    else if (existsNoteReference)
                    {
                        link = s;
                        break;
                    }

                }

                if (link != null)
                {
                    bool end = false;
                    XElement nextRun = r.NextNode as XElement;


                    // Walks siblings starting at the instruction element. Each sibling containing
                    // t is converted with empty run and section lists. The walk stops at the first
                    // sibling without t whose fldChar is of type "end", or when no sibling element
                    // follows.
                    while (true)
                    {

                        if (nextRun.Descendants(GW("t")).FirstOrDefault() != null)
                        {
                            int wordNr = 0;
                            object runText = GetContentOfRun(xml, new List<XElement>(), nextRun, document, new List<IWordSection>(), 0, out wordNr);
                            paragraphs = new object[] { paragraphs, runText };
                        }
                        else
                        {
                            var checkENd = nextRun.Descendants(GW("fldChar")).FirstOrDefault();
                            if (checkENd != null && checkENd.Attribute(GW("fldCharType")).IsNotNull() && checkENd.Attribute(GW("fldCharType")).Value == "end")
                            {
                                break;
                            }
                        }



                        nextRun = nextRun.NextNode as XElement;
                        end = nextRun == null ? true : false;
                        if (end)
                        {
                            break;
                        }
                    }

                    var hyperlink = new XElement(N("link"),
                    new XAttribute("cel", link),
                    new XAttribute("typ", "hiperlink"), paragraphs);
                    return hyperlink;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Zapisuje wzory matemtyczne do obiektu xml
        /// </summary>
        /// <param name="range"></param>
        /// <returns></returns>
        private static List<XmlEquation> SaveEquations(Range range)
        {
            try
            {
                var result = new List<XmlEquation>();

                int i = 1;
                foreach (OMath equation in range.OMaths)
                {
                    equation.Range.Copy();
                    MemoryStream memStream = (MemoryStream)System.Windows.Forms.Clipboard.GetData("MathML");
                    if (memStream == null)
                    {
                        memStream = (MemoryStream)System.Windows.Forms.Clipboard.GetData("MathML Presentation");
                    }
                    if (memStream != null)
                    {
                        using (memStream)
                        {
                            XmlDocument xml = new XmlDocument();
                            xml.Load(memStream);
                            XElement element = XElement.Parse(xml.InnerXml);
                            var item = new XmlEquation();
                            item.Id = i++;
                            item.MathML = element;
                            result.Add(item);
                        }
                    }
                    else
                    {
                        throw new Exception("Błąd podczas zapisywania wzoru matematycznego!");
                    }
                }
                return result;
            }
            catch (Exception er)
            {
                throw new Exception("SaveEquations: " + er.Message);
            }
        }

        /// <summary>
        /// Zapisuje wykresy do obiektu zdjęcia oraz plików xml
        /// </summary>
        /// <param name="range"></param>
        /// <param name="xmlDirectory"></param>
        /// <returns></returns>
        private static List<XmlPicture> SaveCharts(Range range, string xmlDirectory)
        {
            try
            {
                var result = new List<XmlPicture>();

                int i = 1;
                foreach (InlineShape shape in range.InlineShapes)
                {
                    if (shape.Type == WdInlineShapeType.wdInlineShapeChart)
                    {
                        var name = "Zalacznik" + Guid.NewGuid().ToString() + ".jpg";

                        String imagePath = Path.Combine(xmlDirectory, name);
                        shape.Chart.Export(imagePath, Type.Missing, Type.Missing);
                        if (imagePath.FileExistsAndIsNotEmpty())
                        {
                            var item = new XmlPicture();
                            item.FileName = name;
                            // An empty format string gives the general format, so 1 becomes "1".
                            item.Id = i.ToString("");
                            item.Name = name;
                            i++;
                            result.Add(item);
                        }
                    }
                }

                return result;
            }
            catch (Exception er)
            {
                throw new Exception("SaveCharts: " + er.Message);
            }
        }

        /// <summary>
        /// Each read of WordOpenXML makes Word serialize the range again.
        /// </summary>
        private static string GetWordXmlOfRange(Range rangeFromWord)
        {
            return rangeFromWord.WordOpenXML;
        }

        /// <summary>
        /// Returns the first body element in the w namespace anywhere in the parsed package, or
        /// null if there is none. Surrounding whitespace is trimmed before parsing.
        /// </summary>
        private static XElement GetWordBodyXmlOfRange(string wordOpenXml)
        {
            var wordXmlElement =
                      XElement.Parse(wordOpenXml.Trim())
                      .Descendants()
                      .Where(x => x.Name == XName.Get("body", XmlExportController.NAMESPACE_W)).FirstOrDefault();
            return wordXmlElement;
        }

        #endregion
    }
}
