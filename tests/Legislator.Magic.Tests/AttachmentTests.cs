/*
 * Drives Word through the add-in's ribbon to attach files and headers to a saved act. It then
 * checks the result in three places: the open document's paragraphs, the entries and XML of the
 * ZIPX package, and the texts shown to the user. Most tests start from SavedAct, which creates a
 * one-article act and saves it as ZIPX, because the add-in asks for a saved package before it adds
 * an attachment. Every dialog answer (a file, a button or a form callback) is set up before the
 * press that opens that dialog. Small helpers read the paragraphs, build an empty workbook and
 * place the cursor inside an attachment's bookmark.
 */
using System.Linq;
using System.Xml.Linq;
using DocumentFormat.OpenXml.Packaging;
using Legislator.Magic.WordAddin.Forms;
using Xunit;
using WordApi = Microsoft.Office.Interop.Word;

namespace Legislator.Magic.Tests
{
    /// <summary>
    /// Attachments of the act (Insert tab "Załączniki"): files put into its ZIPX (a PDF, a Word document, a worksheet)
    /// with a paragraph that names them, the headers of attachments written in the act's text, and the context menu of an
    /// attachment's paragraph (its metadata, its removal).
    /// </summary>
    public class AttachmentTests
    {
        /// <summary>
        /// Creates an act from the metric, adds one article and saves it as ZIPX at a temporary
        /// path, which it returns through zipx. The file is answered before btnSaveAsZipx2 is
        /// pressed because that press opens the save dialog. The caller owns the returned Word and
        /// disposes of it.
        /// </summary>
        private static Word SavedAct(out string zipx)
        {
            var word = new Word();
            word.Start();
            zipx = word.File("opłaty.zipx");
            word.AnswerMetric("15", "w sprawie opłat targowych");
            word.Press("btnCreateSimpleLegalAct2");
            word.Press("btnArticle");
            word.AnswerFile(zipx);
            word.Press("btnSaveAsZipx2");
            return word;
        }

        private static string[] Paragraphs(Word word)
        {
            string[] paragraphs = null;
            // The paragraphs are read inside word.Do and copied to an array there, so the test
            // works on plain strings afterwards. Trimming drops the paragraph mark and surrounding
            // spaces, so an empty paragraph becomes "".
            word.Do(() => paragraphs = word.App.ActiveDocument.Paragraphs.Cast<WordApi.Paragraph>().Select(p => p.Range.Text.Trim()).ToArray());
            return paragraphs;
        }

        /// <summary>An empty workbook, such as a user attaches to an act.</summary>
        private static string Worksheet(Word word)
        {
            string worksheet = word.File("stawki.xlsx");
            // Creates the workbook with only its workbook part and an empty Workbook element,
            // which is enough for the add-in to accept the file as a spreadsheet.
            using (var sheet = SpreadsheetDocument.Create(worksheet, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
            {
                sheet.AddWorkbookPart().Workbook = new DocumentFormat.OpenXml.Spreadsheet.Workbook();
            }
            return worksheet;
        }

        /// <summary>The user puts the cursor into the paragraph of the attachment (its bookmark).</summary>
        private static void ClickInto(Word word, string bookmark) =>
            word.Do(() => word.App.Selection.SetRange(word.App.ActiveDocument.Bookmarks[bookmark].Range.Start + 2, word.App.ActiveDocument.Bookmarks[bookmark].Range.Start + 2));

        /// <summary>
        /// The PDF must be copied byte for byte into the ZIPX as Zalacznik1.pdf. The act must then
        /// end with a paragraph "Załącznik nr 1" carrying the bookmark Zalacznik1_pdf, which the
        /// context-menu test relies on.
        /// </summary>
        [Fact]
        public void PdfAttachment_IsPutIntoTheZipx_AndNamedInTheAct()
        {
            using (var word = SavedAct(out string zipx))
            {
                string pdf = Pdf.Write(word.File("mapa.pdf"), "Mapa terenu targowiska");
                word.AnswerFile(pdf);

                word.Press("btnBinaryAttachment");

                // The file dialog that picks the attachment is the last text shown.
                Assert.Equal("Otwórz dokument PDF", word.Shown.Last());
                Assert.Equal(System.IO.File.ReadAllBytes(pdf), Package.Bytes(zipx, "Zalacznik1.pdf"));
                Assert.Equal("Załącznik nr 1", Paragraphs(word).Last());
                bool bookmarked = false;
                word.Do(() => bookmarked = word.App.ActiveDocument.Bookmarks.Exists("Zalacznik1_pdf"));
                Assert.True(bookmarked);

                // The PDF from the document, made twice: the act's page, then the attachment's, each once.
                string actPdf = null;
                // Each pass writes to a new file, opłaty1.pdf and then opłaty2.pdf. After the loop
                // actPdf names the second file, and only that file is checked.
                for (int i = 1; i <= 2; i++)
                {
                    word.AnswerFile(actPdf = word.File("opłaty" + i + ".pdf"));
                    word.Press("CreatePdfWord3");
                }
                // Two pages means the act's page plus one page for the attached PDF. The text
                // check confirms that the attachment's page comes last.
                Assert.Equal(2, new iTextSharp.text.pdf.PdfReader(actPdf).NumberOfPages);
                Assert.EndsWith("Mapa terenu targowiska ", Pdf.Text(actPdf));
            }
        }

        /// <summary>
        /// A Word document and then a worksheet are attached one after another. They must get
        /// consecutive numbers, 1 and 2, both in the ZIPX entry names and in the headers written
        /// into the act.
        /// </summary>
        [Fact]
        public void WordAndWorksheetAttachments_AreNumberedOneAfterAnother()
        {
            using (var word = SavedAct(out string zipx))
            {
                word.AnswerFile(Docx.Write(word.File("wniosek.docx"), "Wzór wniosku o miejsce"));
                word.Press("btnIslandAttachment");
                word.AnswerFile(Worksheet(word));

                word.Press("btnSpreadsheetAttachment");

                // The two texts shown while the act was created and saved are skipped, leaving
                // only the two file dialogs opened for the attachments.
                Assert.Equal(new[] { "Otwórz dokument Microsoft Word", "Otwórz arkusz kalkulacyjny" }, word.Shown.Skip(2));
                Assert.Contains("Zalacznik1.docx", Package.Entries(zipx));
                Assert.Contains("Zalacznik2.lws", Package.Entries(zipx));
                // The first five paragraphs are skipped and empty ones dropped, so only the
                // attachment headers added after them are compared, in their order.
                Assert.Equal(new[] { "Załącznik nr 1", "Załącznik nr 2" }, Paragraphs(word).Skip(5).Where(p => p.Length > 0));
                // The stored docx is opened read-only from memory to prove that the attached
                // content is in the package, not only its name.
                using (var stream = new System.IO.MemoryStream(Package.Bytes(zipx, "Zalacznik1.docx")))
                using (var document = WordprocessingDocument.Open(stream, false))
                    Assert.Contains("Wzór wniosku o miejsce", document.MainDocumentPart.Document.InnerText);
            }
        }

        [Fact]
        public void TextAttachment_AfterAWorksheetAttachment_IsAParagraphOfItsOwn()
        {
            using (var word = SavedAct(out _))
            {
                word.AnswerFile(Worksheet(word));
                word.Press("btnSpreadsheetAttachment");
                // This answer is for the header dialog that btnAttachment opens below. OK is
                // clicked with the dialog's own values.
                word.Answer(dialog => ((AttachmentHeaderDialogForm)dialog).AcceptButton.PerformClick());

                word.Press("btnAttachment");

                // After the worksheet's header, the text attachment's header is a separate
                // non-empty paragraph, and it is also numbered 1.
                Assert.Equal(new[] { "Załącznik nr 1", "Załącznik nr 1" }, Paragraphs(word).Skip(5).Where(p => p.Length > 0));
            }
        }

        [Fact]
        public void AttachmentWithoutASavedZipx_IsOfferedTheSaveFirst_AndDeclinedAddsNothing()
        {
            // The act is created but not saved, so no ZIPX exists when the attachment is
            // requested.
            using (var word = new Word())
            {
                word.Start();
                word.AnswerMetric("15", "w sprawie opłat targowych");
                word.Press("btnCreateSimpleLegalAct2");
                // Answers No to the offer to save first, so the add-in must stop without adding
                // anything.
                word.AnswerButton("No");

                word.Press("btnBinaryAttachment");

                Assert.Equal("Przed dodaniem załącznika musisz zapisać dokument jako ZIPX. Czy chcesz teraz zapisać dokument?", word.Shown.Last());
                // No header was written, since the act's text holds no "Załącznik" at all.
                Assert.DoesNotContain("Załącznik", word.Text);
            }
        }

        [Fact]
        public void AttachmentHeaderAndTextAttachments_AreWrittenInTheAct()
        {
            using (var word = SavedAct(out _))
            {
                // The header dialog must come up numbered "1" for the act's first attachment. The
                // test gives it a title and accepts.
                word.Answer(dialog =>
                {
                    var header = (AttachmentHeaderDialogForm)dialog;
                    Assert.Equal("1", header.NumberText);
                    header.HeaderText = "Wzór wniosku";
                    header.AcceptButton.PerformClick();
                });

                // A new paragraph is started so the header goes below the article and not into its
                // text.
                word.Do(() => word.App.Selection.TypeParagraph());
                word.Press("btnAttachment");
                word.Press("btnTextAttachments");

                Assert.Equal("Załącznik", word.Shown.Last());
                var paragraphs = Paragraphs(word);
                // Trim('\f') lets the header match even when its paragraph starts with a
                // page-break character.
                Assert.Contains("Załącznik nr 1", paragraphs.Select(p => p.Trim('\f')));
                Assert.Contains("Wzór wniosku", paragraphs);
                // btnTextAttachments adds a paragraph listing the act's attachments, starting with
                // "Załączniki do ustawy".
                Assert.Contains(paragraphs, p => p.StartsWith("Załączniki do ustawy"));
            }
        }

        [Fact]
        public void AttachmentsContextMenu_EditsItsMetadata_ThenRemovesIt()
        {
            using (var word = SavedAct(out string zipx))
            {
                word.AnswerFile(Pdf.Write(word.File("mapa.pdf"), "Mapa terenu targowiska"));
                word.Press("btnBinaryAttachment");
                // The metadata dialog works on the attachment under the cursor, so the cursor is
                // put inside its bookmarked paragraph first.
                ClickInto(word, "Zalacznik1_pdf");
                word.Answer(dialog =>
                {
                    var header = (AttachmentHeaderDialogForm)dialog;
                    header.HeaderText = "Mapa terenu targowiska";
                    header.AcceptButton.PerformClick();
                });

                word.Press("AttachmentMetadataEdit");

                // internal.xml must hold exactly one relation, the PDF's. Its child elements are
                // matched by local name so their namespace does not matter.
                var relation = XElement.Parse(Package.Text(zipx, "Properties/internal.xml")).Elements().Single();
                Assert.Equal("Zalacznik1.pdf", (string)relation.Elements().Single(e => e.Name.LocalName == "FileName"));
                Assert.Equal("1", (string)relation.Elements().Single(e => e.Name.LocalName == "Number"));
                Assert.Equal("Mapa terenu targowiska", (string)relation.Elements().Single(e => e.Name.LocalName == "Title"));
                Assert.Equal("AttachmentBinary", (string)relation.Elements().Single(e => e.Name.LocalName == "RelationType"));

                // Delete also acts on the paragraph with the cursor, so the cursor is placed into
                // the bookmark again before pressing it.
                ClickInto(word, "Zalacznik1_pdf");
                word.Press("AttachmentDelete");

                // Removal must take out both the file in the ZIPX and the header paragraph in the
                // act.
                Assert.DoesNotContain("Zalacznik1.pdf", Package.Entries(zipx));
                Assert.DoesNotContain("Załącznik nr 1", Paragraphs(word));
            }
        }
    }
}
