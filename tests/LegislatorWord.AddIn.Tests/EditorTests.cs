/*
 * Each test runs WordHost as its own process on a package made by the shared Editor fixture. It
 * presses ribbon buttons or Word commands by id through command-line arguments. Then it checks the
 * run's exit code, its error output and its "okno: " dialog lines. It also checks what the run
 * left behind: package entries, the add-in's log or the recent-files list. The "Editor" collection
 * disables parallelization, so these runs never overlap in the fixture's shared folder and
 * configuration.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Xunit;

namespace WordAddInTests
{
    /// <summary>
    /// The add-in in Word beside the editor, which without a licence key runs as the free viewer ("Przeglądarka Aktów
    /// Prawnych"): the act is shown locked and the jobs of its package run.
    /// </summary>
    [Collection("Editor")]
    public class EditorTests
    {
        /// <summary>
        /// Injected by xUnit once for the whole collection; its Dispose deletes the test folder
        /// only after every test here has run.
        /// </summary>
        private readonly Editor editor;
        public EditorTests(Editor editor) { this.editor = editor; }

        /// <summary>
        /// GetEntry gives null for an absent entry, so callers list the entries with
        /// Editor.PackageFiles first, to get an assertion failure instead of an exception here.
        /// </summary>
        private static string Package(string docx, string file)
        {
            using (var zip = ZipFile.OpenRead(Path.ChangeExtension(docx, ".zipx")))
            using (var reader = new StreamReader(zip.GetEntry(file).Open(), Encoding.UTF8))
                return reader.ReadToEnd();
        }

        [Fact]
        public void TheXmlExportIsWrittenAndHandedToTheDesktop()
        {
            string docx = editor.NewAct(Act.Resolution);

            // "--press" names the ribbon control by its id; WordHost presses it once the document
            // is open.
            var run = editor.Word(docx, "--press", "btnTechnicalXml");

            // the XML (in the add-in's temp folder, emptied when Word closes) is opened with the desktop's program,
            // which Mono cannot start for a document
            Assert.Equal(new[] { "WordHost: Access denied" }, run.Dialogs);
            // The failure is written with its stack trace to the add-in's log for this document,
            // so this pins that it came from CreateXML and not from an earlier step.
            Assert.Contains("at LegislatorWord.Document.Main.Providers.DocumentXmlManager.CreateXML", editor.Log(docx));
        }

        [Fact]
        public void ThePdfPreviewIsKeptInThePackage()
        {
            string docx = editor.NewAct(Act.Resolution);

            editor.Word(docx, "--press", "btnViewPDF");

            // Checked before Package reads the entry, so a missing preview fails here with a clear
            // message; "%PDF" is the header every PDF file starts with.
            Assert.Contains("akt.pdf", Editor.PackageFiles(docx));
            Assert.StartsWith("%PDF", Package(docx, "akt.pdf"));
        }

        [Fact]
        public void TheViewerHasNoMetadataButton()
        {
            string docx = editor.NewAct(Act.Resolution);

            var run = editor.Word(docx, "--press", "btnDocumentMetadata");

            // A control the viewer's ribbon does not offer cannot be pressed; the run is expected
            // to end with code 1 and to name the control in its error output.
            Assert.Equal(1, run.ExitCode);
            Assert.Contains("Przycisk niedostępny: btnDocumentMetadata", run.Error);
        }

        [Fact]
        public void TheActIsLockedInTheViewerAndItsLockButtonSaysSo()
        {
            string docx = editor.NewAct(Act.Resolution);

            // "--type x" tries an edit before the press; the locked document rejects it in the
            // error output, and pressing the lock button opens only the viewer notice.
            var run = editor.Word(docx, "--type", "x", "--press", "btnLockDocument");

            Assert.Contains("Ta metoda lub właściwość jest niedostępna, ponieważ dokument jest zablokowany do edycji.", run.Error);
            Assert.Equal(new[] { "WordHost: Legislator Magic uruchomiono w trybie Przeglądarki Aktów Prawnych. Edycja dokumentu nie jest możliwa!" }, run.Dialogs);
        }

        [Fact]
        public void SigningStoresTheWordFormattingInThePackageAndCallsTheSigner()
        {
            string docx = editor.NewAct(Act.Resolution);

            // The formatting entry must be written into the package before the signer is looked
            // for, since the signer's absence does not stop it.
            var run = editor.Word(docx, "--press", "btnSignDocument");

            Assert.Contains("Properties/WordFormatting.xml", Editor.PackageFiles(docx));
            // The expected path is built from Editor.Bin, so the message depends on where the test
            // binaries stand.
            Assert.Equal(new[] { "WordHost: Brak programu do podpisywania: " + Path.Combine(Editor.Bin, "VELVENEX.ZipxSigner.UI.exe") }, run.Dialogs);
        }

        [Fact]
        public void SavingPutsThePackageAmongTheRecentFiles()
        {
            string docx = editor.NewAct(Act.Resolution);

            // "--word" drives Word's own command rather than a ribbon button; the recent-files
            // list must hold the .zipx package, not the .docx.
            var run = editor.Word(docx, "--word", "save");

            Assert.Equal(0, run.ExitCode);
            Assert.Empty(run.Dialogs);
            Assert.Contains(Path.ChangeExtension(docx, ".zipx"), editor.RecentFiles());
        }

        [Fact]
        public void ClosingAnUnchangedActAsksNothing()
        {
            string docx = editor.NewAct(Act.Resolution);

            // With nothing typed, an empty dialog list means no save prompt appeared before the
            // exit code 0.
            var run = editor.Word(docx, "--word", "close");

            Assert.Equal(0, run.ExitCode);
            Assert.Empty(run.Dialogs);
        }

        [Fact]
        public void RedactionWorkOfAResolutionSaysItsMetricIsNotRegenerated()
        {
            string docx = editor.NewAct(Act.Resolution);
            // Puts Properties/Redaction.xml into the package before Word opens it; its ActDate,
            // ActNumber and ActType repeat the values NewAct gave CreateDocument, so the redaction
            // data matches the act.
            VELVENEX.UI.LegislatorApiController.Singleton.AppendFileAs(Path.ChangeExtension(docx, ".zipx"), Encoding.UTF8.GetBytes(
                "<Redaction ActDate=\"2024-03-05\" ActNumber=\"XII/12/2024\" ActType=\"uchwala\"><LegalAct GenerateJustification=\"false\" " +
                "LegislativeBodyGenetive=\"Rady Miasta Przykładowo\" LegislativeBodyNominative=\"Rada Miasta Przykładowo\" /></Redaction>"), "Properties/Redaction.xml");

            // "--print" makes the run write each paragraph as an "akapit: " line, which
            // Run.Paragraphs reads back.
            var run = editor.Word(docx, "--press", "btnStartRedactionWork", "--print");

            Assert.Equal(new[] { "WordHost: Ten typ aktu nie przeznaczony do generowania ponownej metryki" }, run.Dialogs);
            // The refusal must leave the act's text exactly as written.
            Assert.Equal(Act.Resolution, run.Paragraphs);
        }
    }
}
