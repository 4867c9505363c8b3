/*
 * Drives Word with the add-in through the Word test helper and checks the paragraphs, styles,
 * template and dialogs that the ribbon buttons produce. One test runs Word from the command line
 * and reads the saved .docx with the Open XML SDK; the others start Word, press buttons live and
 * inspect the active document through word.Do. Paragraphs and StyleOf gather their results inside
 * word.Do and return them afterwards. The last test calls WordmlController.RepairElements directly
 * on a hand-built WordprocessingML body, without Word.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DocumentFormat.OpenXml.Packaging;
using Xunit;
using WordApi = Microsoft.Office.Interop.Word;

namespace Legislator.Magic.Tests
{
    /// <summary>A new act (with or without its metric) and its units, typed by the ribbon's buttons.</summary>
    public class ActTests
    {
        /// <summary>
        /// The text the add-in shows when a button needs an open document and there is none.
        /// </summary>
        private const string NoDocument = "To polecenie jest niedostępne, ponieważ nie jest otwarty żaden dokument.";

        private static string[] Paragraphs(Word word)
        {
            string[] paragraphs = null;
            // Each paragraph's text is trimmed, so its trailing paragraph mark plays no part in
            // comparisons; tabs inside the text, as in "§\t1.", are kept.
            word.Do(() => paragraphs = word.App.ActiveDocument.Paragraphs.Cast<WordApi.Paragraph>().Select(p => p.Range.Text.Trim()).ToArray());
            return paragraphs;
        }

        private static string StyleOf(Word word, string paragraphText)
        {
            string style = null;
            // First throws when no paragraph has that trimmed text, so a missing unit fails the
            // test here; the style is compared by its local name.
            word.Do(() => style = ((WordApi.Style)word.App.ActiveDocument.Paragraphs.Cast<WordApi.Paragraph>()
                .First(p => p.Range.Text.Trim() == paragraphText).get_Style()).NameLocal);
            return style;
        }

        [Fact]
        public void CommandLine_NewActAndItsUnitsAreSaved()
        {
            using (var word = new Word())
            {
                string saved = word.File("akt.docx");

                // The buttons are pressed in the order given and the document is saved to the
                // path. The file is then read without Word, so the check covers the saved content
                // itself.
                int exitCode = word.Run("--press", "btnCreateSimpleLegalAct", "--press", "btnArticle", "--press", "btnParagraph", "--save", saved);

                Assert.Equal(0, exitCode);
                Assert.Contains("naciśnięto: btnArticle", word.Output);
                using (var document = WordprocessingDocument.Open(saved, false))
                {
                    var texts = document.MainDocumentPart.Document.Body.Descendants<DocumentFormat.OpenXml.Wordprocessing.Paragraph>().Select(p => p.InnerText.Trim()).ToArray();
                    Assert.Equal(new[] { "Art. 1.", "§1." }, texts);
                }
            }
        }

        [Fact]
        public void NewActWithMetric_HasTheMetricTheUserFilledIn()
        {
            using (var word = new Word())
            {
                // The metric answers are set before Start, so the dialog that the button opens is
                // filled in with the number 15 and the title.
                word.AnswerMetric("15", "w sprawie opłat targowych");
                word.Start();

                word.Press("btnCreateSimpleLegalAct2");
                word.Press("btnArticle");

                Assert.Equal(new[] { "Metryka aktu prawnego" }, word.Shown);
                // The metric's number and title appear in the act's heading, followed by the
                // article typed after it.
                Assert.Equal(new[] { "Ustawa Nr 15", "Ministra Finansów", "z dnia ........................ r.", "w sprawie opłat targowych", "Art. 1." }, Paragraphs(word));
                string template = null;
                word.Do(() => template = ((WordApi.Template)word.App.ActiveDocument.AttachedTemplate).Name);
                Assert.Equal("Szablon aktu prawnego 4_0.dotm", template);
                Assert.StartsWith("TYTUŁ_AKTU", StyleOf(word, "w sprawie opłat targowych"));
            }
        }

        [Fact]
        public void NewActWithMetric_CancelledMetric_NoActIsStarted()
        {
            using (var word = new Word())
            {
                // The metric dialog is closed instead of confirmed. The document count must be the
                // same before and after the press, showing that no new document was added.
                word.Answer(metric => metric.Close());
                word.Start();
                int before = 0, after = 0;
                word.Do(() => before = word.App.Documents.Count);

                word.Press("btnCreateSimpleLegalAct2");

                word.Do(() => after = word.App.Documents.Count);
                Assert.Equal(new[] { "Metryka aktu prawnego" }, word.Shown);
                Assert.Equal(before, after);
                Assert.DoesNotContain("Art. 1.", word.Text);
            }
        }

        [Fact]
        public void UnitButtons_TypeTheUnitsNumberedInTheirStyles()
        {
            using (var word = new Word())
            {
                word.Start();
                word.Press("btnCreateSimpleLegalAct");

                // Each button adds one unit after the one before, and the expected texts and
                // styles below follow the same order.
                foreach (var unit in new[] { "btnChapter", "btnArticle", "btnParagraph", "btnPoint", "btnLetter", "btnDash" })
                    word.Press(unit);

                Assert.Equal(new[] { "Rozdział 1.", "Art. 1.", "§\t1.", "1)", "a)", "–" }, Paragraphs(word));
                Assert.StartsWith("ROZDZ(ODDZ)_OZN", StyleOf(word, "Rozdział 1."));
                Assert.StartsWith("ART(§)", StyleOf(word, "Art. 1."));
                Assert.StartsWith("UST(§)", StyleOf(word, "§\t1."));
                Assert.StartsWith("PKT", StyleOf(word, "1)"));
                Assert.StartsWith("LIT", StyleOf(word, "a)"));
                Assert.StartsWith("TIR", StyleOf(word, "–"));
            }
        }

        [Fact]
        public void Buttons_WithNoDocumentOpen_ShowTheAddInsMessage()
        {
            using (var word = new Word())
            {
                word.Start();
                word.CloseDocuments();

                // Of the buttons that work on a document only "Dołącz szablon aktu prawnego" stays on the ribbon; the add-in
                // reports what Word answered it.
                word.Press("btnSetTemplate");

                // Only the add-in's message is shown, and nothing else.
                Assert.Equal(new[] { NoDocument }, word.Shown);
            }
        }

        [Fact]
        public void ArticleHoldingItsFirstParagraph_IsSplitIntoNumberedParagraphs()
        {
            // The article paragraph holds its first numbered paragraph in the same text.
            // RepairElements splits "Art. 5." off that text, giving three paragraphs numbered 1 to
            // 3 in the nr attribute, each with an id. The "ust. 1." inside the sentence is not
            // taken as the start of a new paragraph.
            XNamespace w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
            var body = new XElement(w + "body",
                new XElement(w + "p", new XElement(w + "pPr", new XElement(w + "pStyle", new XAttribute(w + "val", "ARTartustawynprozporzdzenia"))),
                    new XElement(w + "r", new XElement(w + "t", "Art. 5. 1. Zgodnie z ust. 1. pkt 2 opłatę pobiera wójt."))),
                new XElement(w + "p", new XElement(w + "r", new XElement(w + "t", "2. Opłatę wnosi się w kasie."))));

            new Legislator.Magic.Document.Model.LayoutAPI.Controllers.WordmlController(null).RepairElements(body.Elements().ToList());

            var paragraphs = body.Elements().ToArray();
            Assert.Equal(new[] { "Art. 5.", "1. Zgodnie z ust. 1. pkt 2 opłatę pobiera wójt.", "2. Opłatę wnosi się w kasie." }, paragraphs.Select(p => p.Value).ToArray());
            Assert.Equal(new[] { "1", "2", "3" }, paragraphs.Select(p => (string)p.Attribute(w + "nr")).ToArray());
            Assert.All(paragraphs, p => Assert.NotNull(p.Attribute(w + "id")));
        }
    }
}
