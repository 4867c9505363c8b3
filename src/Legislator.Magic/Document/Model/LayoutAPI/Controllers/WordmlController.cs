/*
 * Links a live Word document to its WordprocessingML and types numbered legal-act units at the
 * cursor. Execute parses the document's XML and, when it has just parsed it, passes every
 * paragraph, table and section element to RepairElements, which gives each an nr and an id and
 * splits an article paragraph that also holds its first subparagraph in two. TypeUnitText applies
 * a style and types the unit's number text, which GetPreviousSameElementNumber derives by walking
 * back through earlier paragraphs with GetPreviousSameElement. Styles are read lazily from a JSON
 * file named after the attached template, and load failures go out through ErrorOccured instead of
 * being thrown.
 */
using Legislator.Magic.Document.Model.Controllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.DocumentsControllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.XmlControllers;
using Legislator.Magic.Document.Model.Styles;
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Office.Interop.Word;
using System.Text;
using Newtonsoft.Json;
using System.Collections.Generic;
using Solmeren.Common.Interfeces;
using Legislator.Magic.Document.Model.Enumerations;
using Legislator.Magic.Document.Model.Structure;
using Legislator.Enumerations;
using Legislator.Enumerations.Extensions;
using Legislator.Attributes.Enumerations;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.Button;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers {
    public partial class WordmlController : BaseWordmlController {
        /// <summary>
        /// Cache behind Styles; it stays null until a JSON file has been read successfully.
        /// </summary>
        private StylesConfiguration styles;

        public Microsoft.Office.Interop.Word.Document Document { get; set; }

        /// <summary>
        /// A failed load leaves the cache null, so the getter returns null and the next read tries
        /// the whole lookup again.
        /// </summary>
        public override StylesConfiguration Styles {
            get {
                if (styles.IsNull()) {
                    var templateName = "Szablon aktu prawnego 4_0.dotm";
                    // The fixed default name is replaced only when the controller returns a
                    // non-empty name for the attached template.
                    using (GetAttachedTemplateNameFromWordDocumentController ctr = new GetAttachedTemplateNameFromWordDocumentController()) {
                        var name = ctr.Execute(Document, false);
                        if (name.IsNotNullOrEmpty()) {
                            templateName = name;
                        }
                    }

                    // The template name keeps its own extension, so the default name resolves to a
                    // file ending in ".dotm.json" in a Legislator folder under the local
                    // application data folder.
                    var filePath = Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                        $@"Legislator\{templateName}.json"
                    );

                    if (filePath.FileExists()) {
                        try {
                            styles = JsonConvert.DeserializeObject<StylesConfiguration>(
                                System.IO.File.ReadAllText(filePath, Encoding.UTF8)
                            );
                        } catch (Exception ex) {
                            // Read or JSON errors are reported through ErrorOccured and swallowed
                            // here.
                            OnErrorOccured(ex);
                        }
                    } else {
                        OnErrorOccured(new FileNotFoundException($"Nie znaleziono pliku '{filePath}' !", filePath));
                    }
                }
                return styles;
            }
        }

        /// <summary>
        /// Raised by OnErrorOccured for style-loading failures; with no subscriber those failures
        /// pass silently.
        /// </summary>
        public event EventHandler<EventArgs<Exception>> ErrorOccured;

        #region Constructor

        private WordmlController() { }

        public WordmlController(Microsoft.Office.Interop.Word.Document document) : this() {
            Document = document;
        }

        #endregion

        /// <summary>
        /// Returns the first element matching W("document"), or null if there is none.
        /// </summary>
        public XElement Execute(bool reloadWordml = true) {
            var refreshWordml = false;
            // Parses again when nothing is cached yet or the caller asks for it; reloadWordml set
            // to false reuses the cached tree as it is.
            if (Wordml.IsNull() | reloadWordml) {
                Wordml = XElement.Parse(GetXmlString());
                refreshWordml = true;
            }

            var documentElement = Wordml.Descendants(W("document")).FirstOrDefault();
            // Numbering runs only on a fresh parse, so a cached tree is never given a second set
            // of nr and id attributes.
            if (refreshWordml && documentElement.IsNotNull()) {
                var documentElements = documentElement.Descendants()
                    .Where(x => x.Name.LocalName == "p" || x.Name.LocalName == "tbl" || x.Name.LocalName == "sectPr").ToList();
                RepairElements(documentElements);
            }

            return documentElement;
        }

        /// <summary>
        /// Walks the list in document order with two counters, starting with the first element.
        /// Tables get their own count in nr, while every other element takes the next unit number.
        /// A table advances the unit counter by its row count, and the paragraphs in its cells
        /// follow it in the list. Example: first paragraph nr 1 (counter 2); a 3-row table gets nr
        /// 1 and moves the counter to 5; its first cell paragraph then gets 5.
        /// </summary>
        public void RepairElements(List<XElement> documentElements) {
            var nrTable = 1;
            var nrFormUnits = 1;
            for (var x = 0; x < documentElements.Count; x++) {
                if (documentElements[x].Name.LocalName == "tbl") {
                    documentElements[x].Add(
                        new XAttribute(W("nr"), nrTable));
                    nrFormUnits += documentElements[x].Descendants(W("tr")).Count();
                    nrTable++;
                } else {
                    var paragraphStyle = documentElements[x].Descendants()
                        .FirstOrDefault(e => e.Name.LocalName == "pStyle");
                    // Only paragraphs in this one article style are checked for an article number
                    // followed by a subparagraph number.
                    if (paragraphStyle != null && paragraphStyle.FirstAttribute.Value ==
                        "ARTartustawynprozporzdzenia") {
                        var texts = documentElements[x]
                            .Descendants().Where(e => e.Name.LocalName == "t");
                        if (texts.Count() > 0) {
                            // The paragraph's text may be spread over several runs, so it is
                            // joined before matching.
                            var fullParagraphText = string.Empty;
                            foreach (var text in texts) {
                                fullParagraphText += text.Value;
                            }

                            // Needs two number-dot groups in a row. For "Art. 5. 1. Text" it
                            // matches " 5. 1. ", and group 1 keeps its last capture, "1. ".
                            Regex reg = new Regex(
                                @"(((\s|\.)?[0-9]+\w?)\.(\s|\()?){2}", RegexOptions.IgnoreCase);
                            var m = reg.Match(fullParagraphText);

                            if (m.Success) {
                                RegexGroup subParagraphNumberRegexGroup;

                                // The named pattern anchors the article label at the start and
                                // captures the following subparagraph number as "ust"; for "Art.
                                // 5. 1. Text" that is " 1. ". If this finds no groups, the last
                                // capture of the first regex is used instead.
                                var nameGroups =
                                    RegexExtensions.GetGroups(@"(^(?<art>(Art|art|§)\.?\s?(?<nr>[0-9]+\w?)\.?)){1}((?<ust>((\s|\.)?[0-9]+\w?)\.(\s|\()?)){1}", fullParagraphText, true);
                                if (nameGroups.Count() > 0) {
                                    subParagraphNumberRegexGroup =
                                        nameGroups.Where(g => g.GroupName == "ust").FirstOrDefault();
                                } else {
                                    subParagraphNumberRegexGroup = new RegexGroup(m.Groups[1]);
                                }

                                var index = subParagraphNumberRegexGroup.Index;

                                // Everything from the subparagraph number to the end moves to the
                                // new paragraph, for example " 1. Text".
                                var subParagraphTextToMove = fullParagraphText
                                    .Substring(index, fullParagraphText.Length - index);

                                // texts is a deferred query, so each Count and Last reads the
                                // paragraph again, and the loop stops once only the first t
                                // element is left.
                                while (texts.Count() > 1) {
                                    texts.Last().Remove();
                                }

                                // The first run keeps only the article part, for example "Art.
                                // 5.".
                                texts.First().Value = fullParagraphText.Replace(subParagraphTextToMove, "");

                                // The number run gets the trimmed number ("1. "), and the second
                                // run gets the text after it ("Text").
                                var subParagraph = GetSubParagraphWordElement(
                                    documentElements[x].Name.NamespaceName,
                                    subParagraphNumberRegexGroup.GroupValue,
                                    subParagraphTextToMove
                                        .Substring(subParagraphNumberRegexGroup.GroupValue.Length));
                                // The article and the new subparagraph are numbered here, so the
                                // loop skips both when it reaches them.
                                documentElements[x].Add(
                                    new XAttribute(W("nr"), nrFormUnits++));
                                subParagraph.Add(
                                    new XAttribute(W("nr"), nrFormUnits++));
                                // An element that still has a parent would be copied by
                                // AddAfterSelf; detaching it first inserts the same instance that
                                // is in the list and carries the nr.
                                subParagraph.Remove();
                                documentElements[x].AddAfterSelf(
                                    subParagraph);
                                // Putting it into the list right after the article makes the loop
                                // visit it next, so it also receives an id.
                                documentElements.Insert(x + 1, subParagraph);
                            }
                        }
                    }

                    
                    // Elements already numbered by the split above keep their nr; every other
                    // non-table element takes the next one.
                    if (!documentElements[x].HasAttribute(W("nr").ToString())) {
                        documentElements[x].Add(new XAttribute(
                            W("nr"), nrFormUnits));
                        nrFormUnits++;
                    }
                }

                // Every element in the list, table or not, receives a fresh id from GenerateId.
                documentElements[x].Add(new XAttribute(
                    W("id"), CommonSharedStringExtensions.GenerateId(string.Empty)));
            }
        }

        /// <summary>
        /// Builds a paragraph in the subparagraph style with two runs: the number, kept with
        /// xml:space="preserve" after its leading whitespace is trimmed, and then the text. It is
        /// built inside a root element that declares the w prefix for the namespace passed in.
        /// </summary>
        public XElement GetSubParagraphWordElement(string nameSpace, string preserveString, string textValueString) {
            XNamespace w = nameSpace;
            return new XElement("root", new XAttribute(XNamespace.Xmlns + "w", w),
                    new XElement(w + "p",
                        new XElement(w + "pPr",
                            new XElement(w + "pStyle",
                                new XAttribute(W("val").ToString(), "USTustnpkodeksu"))
                        ), new XElement(w + "r",
                        new XElement(w + "t",
                            new XAttribute(XName.Get("space", XNamespace.Xml.ToString()), "preserve"),
                            preserveString.TrimStart())),
                    new XElement(w + "r",
                        new XElement(w + "t", textValueString)))).FirstElement();
        }

        /// <summary>
        /// Reparses unconditionally but does not call RepairElements, and a later Execute(false)
        /// keeps this tree as it is, so no nr or id attributes are added.
        /// </summary>
        public void Refresh(Microsoft.Office.Interop.Word.Document doc) {
            Document = doc;
            Wordml = XElement.Parse(GetXmlString());
        }

        /// <summary>
        /// Wstawia odwołanie do jednostki w aktualnej pozycji kursora w dokumencie i zaczyna pisać jednosktę
        /// </summary>
        /// <param name="unit">aktualna jednostka</param>
        public void TypeUnitText(LegalActUnit unit, Styles.StyleConfiguration style) {
            var paragraph = Document.Application.Selection.Paragraphs.First;
            // A Word paragraph's text includes its paragraph mark, so an empty paragraph counts as
            // whitespace and is typed into directly.
            var isParagraphNotEmpty = paragraph.Range.Text.IsNotNullOrWhiteSpace();
            if (isParagraphNotEmpty) {
                // The selection lies inside the collapsed range at the paragraph start only when
                // the cursor is at that start; anywhere else a new paragraph is opened first.
                var inRanges = Document.Application.Selection.InRange(Document
                    .Range(paragraph.Range.Start, paragraph.Range.Start));
                if (!inRanges) {
                    Document.Application.Selection.TypeParagraph();
                }
            }

            SetStyle(style);

            var numberFormat = unit.GetNumberFormat();
            var spaceTextAfterUnitNumber = GetSpaceTextAfterUnitNumber(unit);

            // poprawny format
            if (numberFormat.IsNotNull()) {
                var unitNumber = string.Empty;
                // A fixed value is typed as is, followed by the separator.
                if (numberFormat.HasValue) { // tekst to tylko liczba
                    unitNumber = numberFormat.Value;

                    unitNumber += spaceTextAfterUnitNumber;
                } else { // tekst zawiera przedrostek, numer i przyrostek
                    // Example: prefix "Art.", next number "5" and postfix "." give "Art. 5. "; for
                    // a point the separators are tabs instead.
                    if (numberFormat.HasPrefix) {
                        unitNumber += numberFormat.Prefix;
                        unitNumber += spaceTextAfterUnitNumber;
                    }

                    unitNumber += GetPreviousSameElementNumber(unit, style);

                    if (numberFormat.HasPostfix) {
                        unitNumber += numberFormat.Postfix;
                    }

                    unitNumber += spaceTextAfterUnitNumber;
                }

                TypeText(unitNumber);
            } else { // format domyślny
                var unitNumber = GetPreviousSameElementNumber(unit, style);

                // The switch has only a default case, so every unit gets the separator here.
                switch (unit) {
                    default:
                        unitNumber += spaceTextAfterUnitNumber;
                        break;
                }

                TypeText(unitNumber);
            }
        }

        /// <summary>
        /// Paragraphs, points and letters are followed by a tab; every other unit by a space.
        /// </summary>
        private string GetSpaceTextAfterUnitNumber(LegalActUnit unit) {
            switch (unit) {
                case LegalActUnit.Paragraph:
                case LegalActUnit.Point:
                case LegalActUnit.Letter:
                    return "\t";
                default:
                    return " ";
            }
        }

        private void OnErrorOccured(Exception e) {
            if (ErrorOccured.IsNotNull()) {
                ErrorOccured(this, new EventArgs<Exception>(e));
            }
        }

        /// <summary>
        /// Word's Paragraphs.Add inserts before the range it is given, so adding before the next
        /// paragraph places the new one after par; with no next paragraph it is appended at the
        /// end.
        /// </summary>
        private Paragraph AppendParagraphAfter(Paragraph par) {
            Paragraph newParagraph = null;
            var nextParagraph = par.Next();
            if (nextParagraph.IsNotNull()) {
                newParagraph = Document.Paragraphs.Add(nextParagraph.Range);
            } else {
                newParagraph = Document.Paragraphs.Add();
            }
            return newParagraph;
        }

        /// <summary>
        /// Reads the previous number of the same series, converts it to an integer by the style's
        /// numbering kind, adds one and writes it back in that kind. Example: a Roman "IV" gives 4,
        /// then 5, then "V". With no earlier element of the series it formats 1.
        /// </summary>
        public string GetPreviousSameElementNumber(LegalActUnit unit, StyleConfiguration style) {
            var paragraph = Document.Application.ActiveWindow.Selection.Paragraphs.First;

            var text = paragraph.Range.Text;

            // pobierz wcześniejszy numer z serii
            var previousElement = GetPreviousSameElement(paragraph, unit, style);
            var number = 1;
            if (previousElement.IsNotNull()) {
                text = previousElement.Range.Text;
                var numberStr = unit.GetUnitNumber(text);
                if (style.IsLetter) {
                    number = numberStr.LetterToArabic();
                } else if (style.IsRoman) {
                    number = numberStr.RomanToArabic();
                } else {
                    number = numberStr.ToInt();
                }
                // zwiększ o 1
                if (number != 0) number++;

                if (style.IsRoman) {
                    return number.ArabicToRoman();
                } else if (style.IsLetter) {
                    return number.ConvertDecString(true);
                }
            } else {
                if (style.IsRoman) {
                    return number.ArabicToRoman();
                } else if (style.IsLetter) {
                    return number.ConvertDecString(true);
                }
            }

            return number.ToString();
        }

        /// <summary>
        /// Looks only at the paragraph directly before par. Units numbered across the whole
        /// document keep walking back recursively, one paragraph per call, past non-matching
        /// paragraphs; other units stop after that one paragraph.
        /// </summary>
        private Paragraph GetPreviousSameElement(Paragraph par, LegalActUnit unit, StyleConfiguration style) {
            var previousParagraph = par.Previous();
            if (previousParagraph.IsNotNullOrMissing()) {
                Style paragraphStyle = previousParagraph.Style;
                if (paragraphStyle.IsNotNullOrMissing() && paragraphStyle.NameLocal == style.Name) {
                    // A paragraph in the same style is accepted only when its text reads as this
                    // kind of unit.
                    if (unit.IsAs(previousParagraph.Range.Text)) {
                        return previousParagraph;
                    }

                    if (unit.IsWholeDocumentNumberedUnit()) {
                        return GetPreviousSameElement(previousParagraph, unit, style);
                    }
                } else {
                    // An attachment-marker paragraph ends the search, so numbering in an
                    // attachment starts again instead of continuing from the main text.
                    if (paragraphStyle.NameLocal == "OZN_ZAŁĄCZNIKA – wskazanie nr załącznika" ||
                        paragraphStyle.NameLocal == @"TEKST""Załącznik(i) do ...""") { return null; }

                    if (unit.IsWholeDocumentNumberedUnit()) {
                        return GetPreviousSameElement(previousParagraph, unit, style);
                    }
                }
            }

            return null;
        }

        public override Formatting.FontSettings GetFontSettings(string styleName) {
            var style = GetStyle(styleName);
            if (style.IsNotNullOrMissing()) {
                // Word's underline kinds are collapsed to on or off: any non-zero underline counts
                // as true.
                return new Formatting.FontSettings() {
                    AllCaps = (TriState)style.Font.AllCaps,
                    Bold = (TriState)style.Font.Bold,
                    Italic = (TriState)style.Font.Italic,
                    Underline = style.Font.Underline != 0 ? TriState.True : TriState.False,
                    Sup = (TriState)style.Font.Superscript,
                    Sub = (TriState)style.Font.Subscript,
                    Kerning = style.Font.Kerning,
                    Position = style.Font.Position,
                    Spacing = style.Font.Spacing,
                    Name = style.Font.Name,
                    Size = style.Font.Size,
                    ForeColor = (WordFontColor)style.Font.Color
                };
            }
            // An unknown style name yields the defaults instead of null.
            return Formatting.FontSettings.Default;
        }

        /// <summary>
        /// Looks the style up by name in the document; settings held in the configuration object
        /// itself are not used.
        /// </summary>
        public override Formatting.FontSettings GetFontSettings(StyleConfiguration style) {
            return GetFontSettings(style.Name);
        }

        public override Formatting.ParagraphFormat GetParagraphFormat(string styleName) {
            var style = GetStyle(styleName);
            if (style.IsNotNullOrMissing()) {
                // Every field except NoSpaceBetweenParagraphsOfSameStyle is read from the style's
                // ParagraphFormat; that flag is read from the style itself.
                return new Formatting.ParagraphFormat() {
                    Align = (ParagraphAlignment)style.ParagraphFormat.Alignment,
                    FirstLineIndent = style.ParagraphFormat.FirstLineIndent,
                    Hyphenation = (TriState)style.ParagraphFormat.Hyphenation,
                    KeepWithNext = (TriState)style.ParagraphFormat.KeepWithNext,
                    LeftIndent = style.ParagraphFormat.LeftIndent,
                    RightIndent = style.ParagraphFormat.RightIndent,
                    LineSpacingRule = (WordLineSpacing)style.ParagraphFormat.LineSpacingRule,
                    MirrorIndents = (TriState)style.ParagraphFormat.MirrorIndents,
                    NoSpaceBetweenParagraphsOfSameStyle = style.NoSpaceBetweenParagraphsOfSameStyle ? TriState.True : TriState.False,
                    SpaceAfter = style.ParagraphFormat.SpaceAfter,
                    SpaceBefore = style.ParagraphFormat.SpaceBefore
                };
            }
            // An unknown style name yields the defaults instead of null.
            return Formatting.ParagraphFormat.Default;
        }

        public override Formatting.ParagraphFormat GetParagraphFormat(StyleConfiguration style) {
            return GetParagraphFormat(style.Name);
        }

        /// <summary>
        /// Types at the active window's selection, the same place TypeUnitText works.
        /// </summary>
        public void TypeText(string text) {
            Document.Application.ActiveWindow.Selection.TypeText(text);
        }

        /// <summary>
        /// Assigning Range.Text replaces whatever the selection covered; the range is returned so
        /// the caller can format the inserted text.
        /// </summary>
        public Range InsertText(string text) {
            Range range = Document.Application.ActiveWindow.Selection.Range;
            range.Text = text;
            return range;
        }

        public void TypeParagraph() {
            Document.Application.ActiveWindow.Selection.TypeParagraph();
        }

        public void MoveToEndOfDocument() {
            // Puts the cursor one character before the end of the last paragraph, ahead of its
            // closing paragraph mark.
            Document.Range(Document.Paragraphs.Last.Range.End - 1).Select();
        }

        /// <summary>
        /// Without a Document the string is empty.
        /// </summary>
        protected override string GetXmlString() {
            string xmlString = string.Empty;
            if (Document.IsNotNull()) {
                var xmlGetter = new WordOpenXmlGetterController();
                xmlString = xmlGetter.GetXml(Document);
            }
            return xmlString;
        }
    }
}
