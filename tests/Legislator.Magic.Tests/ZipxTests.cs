/*
 * Drives Word with the add-in through the Word helper to save a new act as a ZIPX package and to
 * open one again. The tests then check the package's entries, the Word document inside it, the
 * dialog titles shown and the text Word holds afterwards. SaveNewAct, like the other tests,
 * registers its dialog answers before pressing the ribbon button that shows the dialog. The tests
 * that reopen a package first close every document, or also restart Word, so the text they find
 * can only have come from the package.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using WordApi = Microsoft.Office.Interop.Word;

namespace Legislator.Magic.Tests
{
    /// <summary>The act saved as a ZIPX package, opened again from it (by the file dialog or the list of recent files).</summary>
    public class ZipxTests
    {
        /// <summary>
        /// The read runs inside the callback given to word.Do and comes out through the captured
        /// local. When Documents.Count is 0, ActiveDocument is not read at all and null is
        /// returned.
        /// </summary>
        private static string ActiveDocument(Word word)
        {
            string name = null;
            word.Do(() => name = word.App.Documents.Count == 0 ? null : word.App.ActiveDocument.FullName);
            return name;
        }

        /// <summary>A new act with its metric and one article, saved as this ZIPX file.</summary>
        private static void SaveNewAct(Word word, string zipx, string subject = "w sprawie opłat targowych")
        {
            // The answers "15" and the subject are what the first test finds again as the
            // paragraphs "Ustawa Nr 15" and "w sprawie opłat targowych".
            word.AnswerMetric("15", subject);
            word.Press("btnCreateSimpleLegalAct2");
            word.Press("btnArticle");
            // The path is set up before btnSaveAsZipx2 is pressed, because that button shows the
            // save dialog that takes it.
            word.AnswerFile(zipx);
            word.Press("btnSaveAsZipx2");
        }

        [Fact]
        public void SaveAsZipx_PacksTheActsXmlMetricAndWordDocument()
        {
            using (var word = new Word())
            {
                word.Start();
                string zipx = word.File("opłaty.zipx");

                SaveNewAct(word, zipx);

                // Shown lists the dialog titles in order. Only the metric and save dialogs may
                // appear, so any extra message, such as an error, fails the test.
                Assert.Equal(new[] { "Metryka aktu prawnego", "Zapisz w pliku ZIPX" }, word.Shown);
                // The entries are compared as an ordered sequence. A change in the order the
                // package is written fails this check, just as a missing or extra entry does.
                Assert.Equal(new[] { "akt.xml", "metadane.xml", "Properties/mark.xml", "Properties/external.xml", "Akt_JALTAVEL.docx" }, Package.Entries(zipx));
                // The act's document as Word holds it (its XML is written when it is signed or printed).
                using (var stream = new MemoryStream(Package.Bytes(zipx, "Akt_JALTAVEL.docx")))
                using (var document = DocumentFormat.OpenXml.Packaging.WordprocessingDocument.Open(stream, false))
                {
                    // Each paragraph's text is trimmed, so surrounding spaces don't count. Of the
                    // five expected paragraphs, the number and subject come from the metric
                    // answers and the last is the one article added.
                    var texts = document.MainDocumentPart.Document.Body.Descendants<DocumentFormat.OpenXml.Wordprocessing.Paragraph>().Select(p => p.InnerText.Trim()).ToArray();
                    Assert.Equal(new[] { "Ustawa Nr 15", "Ministra Finansów", "z dnia ........................ r.", "w sprawie opłat targowych", "Art. 1." }, texts);
                }
                // DocType is matched by local name among the root's children, so any namespace
                // passes. First throws if no such element exists.
                Assert.Equal("LegalAct", (string)XElement.Parse(Package.Text(zipx, "Properties/mark.xml")).Elements().First(e => e.Name.LocalName == "DocType"));
            }
        }

        [Fact]
        public void SaveAsZipx_WithNoFileChosen_SaysSo()
        {
            using (var word = new Word())
            {
                word.Start();
                word.AnswerMetric("15", "w sprawie opłat targowych");
                word.Press("btnCreateSimpleLegalAct2");
                // The save dialog is closed instead of answered, so no file name is chosen.
                word.Answer(dialog => dialog.Close());

                word.Press("btnSaveAsZipx2");

                // A third title, the no-file-name message, must follow, and the documents folder
                // must stay empty, showing nothing was written.
                Assert.Equal(new[] { "Metryka aktu prawnego", "Zapisz w pliku ZIPX", "Nie wybrano nazwy pliku" }, word.Shown);
                Assert.Empty(Directory.GetFiles(word.Documents));
            }
        }

        [Fact]
        public void OpenZipx_ByItsDialog_OpensTheActsDocument()
        {
            string zipx;
            using (var word = new Word())
            {
                word.Start();
                zipx = word.File("opłaty.zipx");
                SaveNewAct(word, zipx);
                // With every document closed, the text checked below can only come from the
                // reopened package.
                word.CloseDocuments();

                word.AnswerFile(zipx);
                word.Press("btnOpenZipx2");

                Assert.Equal("Otwórz plik ZIPX", word.Shown.Last());
                Assert.Contains("w sprawie opłat targowych", word.Text);
                Assert.Contains("Art. 1.", word.Text);
                // The active document's path must end in .docx, not in the .zipx that was chosen.
                Assert.EndsWith(".docx", ActiveDocument(word));
            }
        }

        [Fact]
        public void RecentList_NextTimeWordStarts_ListsTheSavedZipxAndOpensIt()
        {
            using (var word = new Word())
            {
                word.Start();
                string zipx = word.File("opłaty.zipx");
                SaveNewAct(word, zipx);
                // Word is closed and started again, so the package can only be found through the
                // recent list kept between the two runs.
                word.Close();

                word.Start();
                word.CloseDocuments();

                word.Press("FileButton0");

                Assert.Contains("w sprawie opłat targowych", word.Text);
            }
        }

        [Fact]
        public void RecentList_APathWithAnAmpersand_IsListedAndOpens()
        {
            using (var word = new Word())
            {
                word.Start();
                // The ampersand in the file name is what this test adds. The rest repeats the test
                // above.
                SaveNewAct(word, word.File("opłaty & podatki.zipx"));
                word.Close();

                word.Start();
                word.CloseDocuments();

                word.Press("FileButton0");

                Assert.Contains("w sprawie opłat targowych", word.Text);
            }
        }
    }
}
