/*
 * Drives the editor's controller the way the Word add-ins get it, through ControllerFactory on the
 * editor's folder. The tests cover an act's mark metadata, attachment replacement, a signed PDF
 * kept in a package, partial signing, the licence checks and reading customXml parts from a .docx.
 * Acts come from CreateAct and other files are written under Root, both taken from the EditorTest
 * base. The "Editor" collection keeps these tests from running in parallel with other tests of
 * that collection.
 */
using System;
using System.IO;
using System.Linq;
using Solmeren.Common.LegalActXml.Enumerations;
using VELVENEX.Editor.Plugins.Core.API;
using VELVENEX.Editor.Word.API;
using Xunit;

namespace VELVENEX.UI.Tests
{
    /// <summary>
    /// The editor's API as the Word add-ins reach it: VELVENEX.Editor.Word.API.ControllerFactory on the editor's folder.
    /// </summary>
    [Collection("Editor")]
    public class WordAddInApiTests : EditorTest
    {
        /// <summary>
        /// Fetched again on each use; the first test asserts it is
        /// LegislatorApiController.Singleton, so every access reaches the same controller.
        /// </summary>
        private ILegislatorApiController Api => ControllerFactory.GetController(EditorDirectory);

        [Fact]
        public void TheAddInsReachTheEditorsControllerAndItsMetadataOfAnAct()
        {
            string zipx = CreateAct();

            Assert.Same(LegislatorApiController.Singleton, Api);
            var mark = Api.GetMarkInfo(zipx);
            // Single fails the test unless the act carries exactly one number and exactly one
            // legislative body.
            Assert.Equal("XII/12/2024", mark.FullTitle.Numbers.Single().Number);
            Assert.Equal("Rady Miasta Przykładowo", mark.FullTitle.LegislativeBodies.Single().Genetive);
            Assert.Equal(LegalActStatus.Project, mark.Status);
        }

        [Fact]
        public void MetadataSetByTheAddInGoToTheMarkAndTheActsMetric()
        {
            string zipx = CreateAct();
            var mark = Api.GetMarkInfo(zipx);
            mark.Status = LegalActStatus.Accepted;
            mark.FullTitle.Numbers.Clear();
            mark.FullTitle.Numbers.Add(new MarkNumberInfo { Number = "XIII/3/2024" });
            mark.FullTitle.Date = new DateTime(2024, 6, 1);
            mark.FullTitle.Title = "w sprawie zmiany budżetu";
            mark.FullTitle.LegislativeBodies.Clear();
            // The body comes from the controller's own list rather than being built here; Single
            // requires exactly one entry whose nominative name starts with "Prezydent".
            mark.FullTitle.LegislativeBodies.Add(Api.GetLegislativeBodies().Single(x => x.NameNominative.StartsWith("Prezydent")));

            Api.SetMarkInfo(zipx, mark);

            var metadata = Api.GetLegalActMetadata(zipx);
            // One array comparison reports all four values together on failure; the Accepted
            // status is expected to read back as "przyjety".
            Assert.Equal(new[] { "XIII/3/2024", "w sprawie zmiany budżetu", "Prezydenta Miasta Przykładowo", "przyjety" },
                new[] { metadata.Number, metadata.Title, metadata.Authors.Single().NameGenetive, metadata.Status });
            // Matched by local name only, so the metric is found whatever namespace the act XML
            // uses; Single requires exactly one such element.
            var metric = Api.GetXmlFromZipx(zipx).Descendants().Single(x => x.Name.LocalName == "metryka");
            Assert.Equal("XIII/3/2024", (string)metric.Attribute("numer"));
            Assert.Equal("Prezydenta Miasta Przykładowo", (string)metric.Attribute("organ-wydajacy"));
        }

        [Fact]
        public void AnUnsavedDocumentHasNoMetadata()
        {
            // A path with no file behind it gives null rather than an exception.
            Assert.Null(Api.GetMarkInfo(Path.Combine(Root, "nie-ma.zipx")));
        }

        [Fact]
        public void AttachmentsAreReplacedWithTheActOfTheNextSave()
        {
            string zipx = CreateAct();
            // The act XML is written to a file of its own because AppendFiles takes the act's path
            // together with the attachments.
            string act = Path.Combine(Root, "akt.xml");
            Api.GetXmlFromZipx(zipx).Save(act);
            string first = Path.Combine(Root, "zalacznik1.pdf"), second = Path.Combine(Root, "zalacznik2.pdf");
            File.WriteAllText(first, "%PDF-1.4 pierwszy");
            File.WriteAllText(second, "%PDF-1.4 drugi");

            // Clear, append two, clear, append one: the checks below pass only if the second clear
            // removed the first attachment.
            Api.ClearAttachments(zipx);
            Api.AppendFiles(zipx, act, new[] { first, second });
            Api.ClearAttachments(zipx);
            Api.AppendFiles(zipx, act, new[] { second });

            Assert.False(Api.FileExistsInArchive(zipx, "zalacznik1.pdf"));
            // The bytes decode as ASCII because the text written above holds only ASCII
            // characters.
            Assert.Equal("%PDF-1.4 drugi", System.Text.Encoding.ASCII.GetString(Api.GetFile(zipx, "zalacznik2.pdf")));
        }

        [Fact]
        public void ThePdfIsKeptInThePackageSignedAndGivenBack()
        {
            UseSimpleSigning();
            string zipx = CreateAct();
            string pdf = Path.Combine(Root, "akt.pdf");
            using (var file = File.Create(pdf))
            {
                var document = new iTextSharp.text.Document();
                iTextSharp.text.pdf.PdfWriter.GetInstance(document, file);
                document.Open();
                document.Add(new iTextSharp.text.Paragraph("Uchwala w sprawie budzetu miasta"));
                document.Close();
            }

            // The test expects signing to change the file at pdf itself: the bytes compared below
            // are read from that path afterwards, and the copy taken back from the package must
            // carry a valid PAdES signature.
            Api.SignPdfPades(new DateTime(2024, 3, 5), pdf);
            Api.AppendFileAs(zipx, pdf, "akt.pdf");
            string back = Path.Combine(Root, "z-pakietu.pdf");

            Assert.True(Api.ExtractFileFromZipx(zipx, "akt.pdf", back));
            // Equal bytes show that the package keeps the signed PDF unchanged.
            Assert.Equal(File.ReadAllBytes(pdf), File.ReadAllBytes(back));
            Assert.True(Solmeren.Security.Forms.SigningFormController.VerifyPadesSignature(back));
        }

        [Fact]
        public void AnActSignedWithoutItsDateIsSignedPartially()
        {
            UseSimpleSigning();
            string zipx = CreateAct();
            Assert.False(Api.IsSigned(zipx));

            Api.SignDocument(zipx, true);

            Assert.True(Api.IsSigned(zipx));
            Assert.True(Api.IsSignedPartial(zipx));
            Assert.True(Api.IsBlocked(zipx));
        }

        [Fact]
        public void WithoutAKeyTheEditorIsTheFreeEditionAndNoKeyIsValid()
        {
            Assert.True(Api.IsFreeVersion());
            Assert.False(Api.IsDemoVersion());
            // Seven groups of eight digits; the free edition is expected to report this key as not
            // valid.
            var key = Api.ValidateLicenseKey("12345678-23456789-34567890-45678901-56789012-67890123-78901234", 10);
            Assert.False(key.IsValid);
        }

        [Fact]
        public void TheAddInsLegislatorInfoIsFoundInTheDocumentsCustomXml()
        {
            // A .docx is a zip archive, so a minimal one is built with two customXml items and a
            // document part that the folder and extension filter below must leave out.
            string docx = Path.Combine(Root, "akt.docx");
            using (var package = new Ionic.Zip.ZipFile())
            {
                package.AddEntry("customXml/item1.xml", "<LegislatorInfo xmlns=\"http://schemas.microsoft.com/vsto/legislator\"/>");
                package.AddEntry("customXml/itemProps1.xml", "<ds:datastoreItem xmlns:ds=\"http://schemas.openxmlformats.org/officeDocument/2006/customXml\"/>");
                package.AddEntry("word/document.xml", "<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"/>");
                package.Save(docx);
            }

            var items = Api.GetFilesFromArchive(docx, "customXml", "xml");

            // Sorted before comparing, so the order in which the archive lists its entries does
            // not matter.
            Assert.Equal(new[] { "customXml/item1.xml", "customXml/itemProps1.xml" }, items.Select(x => x.FileName).OrderBy(x => x));
            Assert.StartsWith("<LegislatorInfo", System.Text.Encoding.UTF8.GetString(Api.GetFileDataFromArchive(docx, "customXml/item1.xml")));
        }
    }
}
