/*
 * Produces an act's output and checks it: the XML of its units, a PDF printed from that XML, and a
 * PDF printed from the document itself. XML tests use a subject with a fresh GUID. The new XML
 * file is then found among the *.xml files in TEMP that did not exist before the press and that
 * contain that subject. PDF tests save the ZIPX first, because without it the add-in only shows
 * the NoZipx message. Two tests call model classes directly, one for a paragraph's section margins
 * and one for reading the document's XML in chunks.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Xunit;
using WordApi = Microsoft.Office.Interop.Word;

namespace Legislator.Magic.Tests
{
    /// <summary>The act's XML and its PDF (printed from the XML, or from the document with the metric's footer).</summary>
    public class OutputTests
    {
        /// <summary>
        /// Message shown by both PDF buttons while the act has no ZIPX.
        /// </summary>
        private const string NoZipx = "Nie można wygenerować pliku PDF ponieważ nie zapisano jeszcze pliku ZIPX! Skorzystaj z menu Plik->Zapisz jako->Legislator, aby zapisać ten dokument jako plik ZIPX.";

        /// <summary>
        /// Creates an act with the given subject and one article holding one sentence, leaving the
        /// cursor right after that sentence.
        /// </summary>
        private static Word NewAct(string subject)
        {
            var word = new Word();
            word.Start();
            word.AnswerMetric("15", subject);
            word.Press("btnCreateSimpleLegalAct2");
            word.Press("btnArticle");
            word.Do(() => word.App.Selection.TypeText("Ustawa wchodzi w życie z dniem ogłoszenia."));
            return word;
        }

        /// <summary>A new act of two articles: the first with two points and their common ending, the second with two §.</summary>
        private static Word ActWithPointsAndParagraphs(string subject)
        {
            var word = new Word();
            word.Start();
            word.AnswerMetric("15", subject);
            word.Press("btnCreateSimpleLegalAct2");
            // Each pair presses a unit button and then types its text. The second article gets no
            // text of its own, so only its two paragraphs carry text.
            foreach (var (button, text) in new[] { ("btnArticle", "Opłata targowa wynosi:"), ("btnPoint", "10 zł za stoisko,"),
                ("btnPoint", "5 zł za m2"), ("btnCommonPart", "dziennie."), ("btnArticle", ""), ("btnParagraph", "Opłatę pobiera inkasent."),
                ("btnParagraph", "Inkasent wydaje pokwitowanie.") })
            {
                word.Press(button);
                word.Do(() => word.App.Selection.TypeText(text));
            }
            return word;
        }

        /// <summary>
        /// Reads the nr attribute of the direct children named unit only, so nested units are not
        /// counted.
        /// </summary>
        private static string[] Numbers(XElement parent, string unit) =>
            parent.Elements().Where(e => e.Name.LocalName == unit).Select(e => (string)e.Attribute("nr")).ToArray();

        private static void AssertPdf(string path)
        {
            Assert.True(File.Exists(path), path);
            // The file is read as ASCII only to look for PDF markers.
            var text = Encoding.ASCII.GetString(File.ReadAllBytes(path));
            Assert.StartsWith("%PDF-", text);
            // The Replace maps the spelling without a space onto the one with a space, so the
            // check passes with either spelling of a page object.
            Assert.Contains("/Type /Page", text.Replace("/Type/Page", "/Type /Page"));
        }

        [Fact]
        public void Xml_IsWrittenFromTheDocumentsUnits()
        {
            // The GUID makes this act's subject unique, so the XML can be picked out from other
            // files in TEMP.
            string subject = "w sprawie opłat " + Guid.NewGuid().ToString("N");
            using (var word = NewAct(subject))
            {
                var before = Directory.GetFiles(Path.GetTempPath(), "*.xml");

                word.Press("CreateXml");

                // The add-in writes the XML to TEMP and hands it to the desktop's viewer.
                var xml = Directory.GetFiles(Path.GetTempPath(), "*.xml").Except(before)
                    .Select(XElement.Load).Single(x => x.Value.Contains(subject));
                Assert.Equal("ustawa", xml.Name.LocalName);
                // The article must hold the sentence typed in NewAct.
                var article = xml.Descendants().First(e => e.Name.LocalName == "artykul");
                Assert.Contains("Ustawa wchodzi w życie z dniem ogłoszenia.", article.Value);
                Assert.Contains(xml.Descendants(), e => e.Name.LocalName == "metryka");
            }
        }

        [Fact]
        public void Xml_OfAnActWithPointsAndParagraphs_HoldsEachUnitUnderItsParentWithItsNumber()
        {
            string subject = "w sprawie opłat " + Guid.NewGuid().ToString("N");
            using (var word = ActWithPointsAndParagraphs(subject))
            {
                var before = Directory.GetFiles(Path.GetTempPath(), "*.xml");

                word.Press("CreateXml");

                var xml = Directory.GetFiles(Path.GetTempPath(), "*.xml").Except(before)
                    .Select(XElement.Load).Single(x => x.Value.Contains(subject));
                // Articles are direct children of the root, numbered 1 and 2. The first holds the
                // points, and the second holds the paragraphs, each numbered from 1.
                Assert.Equal(new[] { "1", "2" }, Numbers(xml, "artykul"));
                var articles = xml.Elements().Where(e => e.Name.LocalName == "artykul").ToList();
                Assert.Equal(new[] { "1", "2" }, Numbers(articles[0], "punkt"));
                Assert.Equal(new[] { "1", "2" }, Numbers(articles[1], "paragraf"));
                Assert.Contains("Inkasent wydaje pokwitowanie.", articles[1].Value);
                // No division element appears, because the act has none.
                Assert.DoesNotContain(xml.Descendants(), e => e.Name.LocalName == "dzial");
            }
        }

        [Fact]
        public void Xml_OfAnActWithATable_KeepsTheTextOfItsCells()
        {
            string subject = "w sprawie opłat " + Guid.NewGuid().ToString("N");
            using (var word = NewAct(subject))
            {
                word.Do(() =>
                {
                    // A new paragraph is started so the table is added after the article's
                    // sentence rather than replacing it.
                    word.App.Selection.TypeParagraph();
                    var table = word.App.ActiveDocument.Tables.Add(word.App.Selection.Range, 1, 2);
                    table.Cell(1, 1).Range.Text = "stoisko";
                    table.Cell(1, 2).Range.Text = "10 zł";
                });
                var before = Directory.GetFiles(Path.GetTempPath(), "*.xml");

                word.Press("CreateXml");

                var xml = Directory.GetFiles(Path.GetTempPath(), "*.xml").Except(before)
                    .Select(XElement.Load).Single(x => x.Value.Contains(subject));
                // Cells come out as komorka elements in the table's order, row by row.
                Assert.Equal(new[] { "stoisko", "10 zł" }, xml.Descendants().Where(e => e.Name.LocalName == "komorka").Select(c => c.Value));
            }
        }

        [Fact]
        public void Xml_OfATableWithoutBorders_MarksItWithoutBorders()
        {
            string subject = "w sprawie opłat " + Guid.NewGuid().ToString("N");
            using (var word = NewAct(subject))
            {
                word.Do(() =>
                {
                    word.App.Selection.TypeParagraph();
                    var table = word.App.ActiveDocument.Tables.Add(word.App.Selection.Range, 1, 2);
                    // Only the table's four outer borders are set to none.
                    foreach (var side in new[] { WordApi.WdBorderType.wdBorderTop, WordApi.WdBorderType.wdBorderLeft, WordApi.WdBorderType.wdBorderBottom, WordApi.WdBorderType.wdBorderRight })
                        table.Borders[side].LineStyle = WordApi.WdLineStyle.wdLineStyleNone;
                    table.Cell(1, 1).Range.Text = "stoisko";
                });
                var before = Directory.GetFiles(Path.GetTempPath(), "*.xml");

                word.Press("CreateXml");

                var xml = Directory.GetFiles(Path.GetTempPath(), "*.xml").Except(before)
                    .Select(XElement.Load).Single(x => x.Value.Contains(subject));
                Assert.Equal("nie", (string)xml.Descendants().Single(e => e.Name.LocalName == "tabela-word").Attribute("obramowanie"));
            }
        }

        [Fact]
        public void FormattingSection_OfAParagraphWithSectionProperties_TakesTheirPageMargins()
        {
            // The OpenXml names are built with the model's W helper, so the controller sees
            // elements in the namespace it expects.
            Func<string, XName> w = Legislator.Magic.Document.Model.OfficeConsts.W;
            // The page size is A4 in twips. The margins in twips are converted to points by
            // dividing by 20: left 1700 → 85, right 1000 → 50, top 1440 → 72, bottom 720 → 36.
            var paragraph = new XElement(w("p"), new XElement(w("pPr"), new XElement(w("sectPr"),
                new XElement(w("pgSz"), new XAttribute(w("w"), 11906), new XAttribute(w("h"), 16838)),
                new XElement(w("pgMar"), new XAttribute(w("top"), 1440), new XAttribute(w("right"), 1000), new XAttribute(w("bottom"), 720), new XAttribute(w("left"), 1700)))));
            var formatting = new Legislator.Magic.Document.Model.Controllers.WordFormattingController();

            // The controller is built on the bare paragraph with null as its second argument. It
            // adds its formatting, then the section properties taken from sectPr, to the same
            // formatting list.
            using (var controller = new Legislator.Magic.Document.Model.Controllers.WordmlElementControllers.WordmlParagraphElementController(paragraph, null))
            {
                controller.AppendFormatting(formatting);
                controller.AppendSectionProperties(formatting, new XElement("sekcja"));
            }

            // The section added by AppendSectionProperties is the last entry in the list.
            var section = formatting.Last();
            Assert.Equal(new[] { 85f, 50f, 72f, 36f }, new[] { section.LeftMargin, section.RightMargin, section.TopMargin, section.BottomMargin });
        }

        [Fact]
        public void Xml_OfAContentControlInTheText_KeepsItsTextWithItsAliasAndTag()
        {
            string subject = "w sprawie opłat " + Guid.NewGuid().ToString("N");
            using (var word = NewAct(subject))
            {
                word.Do(() =>
                {
                    var document = word.App.ActiveDocument;
                    int end = word.App.Selection.Start;
                    // Selection.Start is the end of the typed sentence, so the range covers
                    // exactly its final word "ogłoszenia.".
                    var control = document.ContentControls.Add(Microsoft.Office.Interop.Word.WdContentControlType.wdContentControlText, document.Range(end - "ogłoszenia.".Length, end));
                    control.Title = "Termin";
                    control.Tag = "termin";
                });
                var before = Directory.GetFiles(Path.GetTempPath(), "*.xml");

                word.Press("CreateXml");

                var xml = Directory.GetFiles(Path.GetTempPath(), "*.xml").Except(before)
                    .Select(XElement.Load).Single(x => x.Value.Contains(subject));
                // The fragment is the only element carrying a tag attribute. Its text, alias and
                // tag must match the control's text, title and tag.
                var fragment = xml.Descendants().Single(e => e.Attribute("tag") != null);
                Assert.Equal(new[] { "ogłoszenia.", "Termin", "termin" }, new[] { fragment.Value, (string)fragment.Attribute("alias"), (string)fragment.Attribute("tag") });
            }
        }

        [Fact]
        public void WordOpenXml_ReadInChunks_IsTheWholePackageWithOneSectionPropertiesAtTheBodysEnd()
        {
            using (var word = NewAct("w sprawie opłat targowych"))
            {
                XElement package = null;
                word.Do(() =>
                {
                    // Sixty repeats make the document long enough that its XML is read in more
                    // than one chunk.
                    word.App.Selection.TypeText(string.Join(" ", Enumerable.Repeat("Opłata targowa wynosi 10 zł za stoisko.", 60)));
                    var getter = new Legislator.Magic.Document.Model.LayoutAPI.Controllers.XmlControllers.WordOpenXmlGetterController();
                    package = XElement.Parse((string)getter.GetType().GetMethod("GetByCustomWayFromParts", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(getter, new object[] { word.App.ActiveDocument }));
                });

                // The private method is called through reflection inside word.Do. Its result must
                // be one package whose body has a single sectPr, as its last element.
                Assert.Equal("package", package.Name.LocalName);
                var body = package.Descendants().Single(e => e.Name.LocalName == "body");
                Assert.Equal(new[] { body.Elements().Last() }, body.Elements().Where(e => e.Name.LocalName == "sectPr"));
            }
        }

        [Fact]
        public void PdfFromXml_PrintsEachNumberOnce_AndTheSubject()
        {
            string subject = "w sprawie opłat targowych";
            using (var word = ActWithPointsAndParagraphs(subject))
            {
                // The ZIPX is saved before the PDF is made because CreatePdf3 needs it. The PDF
                // path is answered last, for the dialog that CreatePdf3 opens.
                string zipx = word.File("opłaty.zipx"), pdf = word.File("opłaty.pdf");
                word.AnswerFile(zipx);
                word.Press("btnSaveAsZipx2");
                word.AnswerFile(pdf);

                word.Press("CreatePdf3");

                string text = Pdf.Text(pdf);
                // The text must list the subject, then each article, point and paragraph number
                // once in order, with the common ending after a dash.
                Assert.Contains(subject + " Art. 1. Opłata targowa wynosi: 1) 10 zł za stoisko, 2) 5 zł za m2 – dziennie. Art. 2. § 1. Opłatę pobiera inkasent. § 2. Inkasent", text);
                Assert.DoesNotContain("Dział", text);
            }
        }

        [Fact]
        public void Pdf_BeforeTheZipxIsSaved_AsksForTheZipxFirst()
        {
            using (var word = NewAct("w sprawie opłat targowych"))
            {
                word.Press("CreatePdf3");
                word.Press("CreatePdfWord3");

                // Only three texts are shown: the metric dialog from creating the act, then the
                // same message for each of the two PDF buttons.
                Assert.Equal(new[] { "Metryka aktu prawnego", NoZipx, NoZipx }, word.Shown);
            }
        }

        [Fact]
        public void PdfFromXml_IsSavedWhereTheUserChose_AndTheActsXmlInTheZipx()
        {
            string subject = "w sprawie opłat targowych";
            using (var word = NewAct(subject))
            {
                string zipx = word.File("opłaty.zipx"), pdf = word.File("opłaty.pdf");
                word.AnswerFile(zipx);
                word.Press("btnSaveAsZipx2");
                word.AnswerFile(pdf);

                word.Press("CreatePdf3");

                AssertPdf(pdf);
                Assert.Contains("Zapisz dokument PDF", word.Shown);
                // Printing from XML also stores the act's XML in the ZIPX as akt.xml, with the
                // subject in its text.
                var xml = XElement.Parse(Package.Text(zipx, "akt.xml"));
                Assert.Equal("ustawa", xml.Name.LocalName);
                Assert.Contains(subject, xml.Value);
            }
        }

        [Fact]
        public void PdfFromDocument_IsSavedWhereTheUserChose_AndInTheZipx()
        {
            using (var word = NewAct("w sprawie opłat targowych"))
            {
                string zipx = word.File("opłaty.zipx"), pdf = word.File("opłaty.pdf");
                word.AnswerFile(zipx);
                word.Press("btnSaveAsZipx2");
                word.AnswerFile(pdf);

                word.Press("CreatePdfWord3");

                AssertPdf(pdf);
                // Printing from the document stores the PDF in the ZIPX as akt.pdf, as well as at
                // the chosen path.
                Assert.Contains("akt.pdf", Package.Entries(zipx));
            }
        }
    }
}
