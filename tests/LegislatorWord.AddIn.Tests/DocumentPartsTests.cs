/*
 * Drives the Word add-in's ribbon buttons through the shared Word fixture and checks the document
 * that results. It covers fields, the signature block, templates, attachments, split images,
 * notes, exports, and the messages shown when the editor is absent. Each test opens the act first
 * and places the cursor with Host.Cursor. It gives dialog answers with Fill or FileNames before
 * pressing the button that asks for them. It then reads back paragraphs, content controls, note
 * stories or the tree. LegalBasisTests instead runs a structure pane in a separate AppDomain,
 * configured with a local recognition server's address, and checks what the pane writes into an
 * act package.
 */
using System.IO;
using System.Linq;
using Microsoft.Office.Interop.Word;
using Xunit;

namespace WordAddInTests
{
    /// <summary>Fields, the signature, attachments and notes put into an act from the ribbon.</summary>
    [Collection("Word")]
    public class DocumentPartsTests
    {
        private readonly Word word;
        public DocumentPartsTests(Word word) { this.word = word; }

        /// <summary>
        /// Lists each content control as "tag: text", with paragraph marks trimmed, so one
        /// comparison checks both the tags and the text they show.
        /// </summary>
        private static string[] Fields(Document doc) =>
            doc.ContentControls.Cast<ContentControl>().Select(c => c.Tag + ": " + c.Range.Text.Trim('\r')).ToArray();

        [Fact]
        public void AFieldFromTheMenuIsAContentControlWithItsPrompt()
        {
            var doc = word.OpenAct(Act.Resolution);
            // Word's Paragraphs collection is 1-based. End - 1 puts the cursor just before the
            // paragraph mark, and the position is passed to Cursor as a string.
            word.Host.Cursor(doc.Paragraphs[6].Range.End - 1 + "");

            word.Host.Press("btnAttribute_podstawa_prawna");

            Assert.Equal(new[] { "attr_field_podstawa_prawna_user_required: wprowadź podstawę prawną" }, Fields(doc));
            // word.Paragraphs() is 0-based, so index 5 is the paragraph the cursor was in. The
            // prompt text follows the sentence with no space between them.
            Assert.Equal("§ 1. Uchwała określa zasady ochrony zieleni w mieście.wprowadź podstawę prawną", word.Paragraphs()[5]);
        }

        [Fact]
        public void TheSignatureBlockHoldsTheFunctionAndTheNameAsFields()
        {
            var doc = word.OpenAct(Act.Resolution);
            word.Host.Cursor(doc.Paragraphs[8].Range.End - 1 + "");
            // Fill comes before the button, so the dialog the button opens finds its answers: the
            // function, the first name and the surname.
            word.Fill("Podpis", null, ("Pełniona funkcja:", "Przewodniczący Rady Miasta"), ("Imię:", "Jan"), ("Nazwisko:", "Kowalski"));

            word.Host.Press("btnInsertSignature");

            // Skip(8) passes over the act's eight paragraphs and compares only the added block.
            // The name line holds two spaces between the first name and the surname.
            Assert.Equal(new[] { "Przewodniczący Rady Miasta", "", "Jan  Kowalski" }, word.Paragraphs().Skip(8));
            // The function is shown twice, once in the general signature control and once in its
            // own function control.
            Assert.Equal(new[]
            {
                "attr_field_podpis_user: Przewodniczący Rady Miasta", "attr_field_podpis_funkcja_user: Przewodniczący Rady Miasta",
                "attr_field_podpis_imie_user: Jan", "attr_field_podpis_nazwisko_user: Kowalski",
            }, Fields(doc));
        }

        [Fact]
        public void ATemplateOfTheActIsSavedAmongTheUsersTemplates()
        {
            word.OpenAct(Act.Resolution);
            word.Fill("Metryka szablonu", null, ("Nazwa:", "Uchwała o zieleni"));

            word.Host.Press("btnCreateTemplate");

            // Single fails unless exactly one file matching szablon*.docx was saved anywhere under
            // the data folder.
            string template = Directory.GetFiles(Path.Combine(word.Folder, "data"), "szablon*.docx", SearchOption.AllDirectories).Single();
            // A new Word Application object opens the saved file, so the text is read from the
            // file itself.
            var saved = new Application().Documents.Open(template);
            Assert.Contains("§ 1. Uchwała określa zasady ochrony zieleni w mieście.", saved.Content.Text);
            saved.Close();
        }

        [Fact]
        public void ANewAttachmentGetsItsHeadingAfterTheAct()
        {
            var doc = word.OpenAct(Act.Resolution);
            word.Host.Cursor(doc.Paragraphs[8].Range.End - 1 + "");
            word.Fill("Dodawanie załącznika", null, ("Tytuł załącznika:", "Wykaz drzew"));

            word.Host.Press("btnNewAtt");

            // The heading is a blank line, the numbered label, two lines naming the act and a
            // still empty date, another blank line, and then the title in capitals.
            Assert.Equal(new[] { "", "Załącznik nr 1 ", "do uchwały", "z dnia ", "", "WYKAZ DRZEW" }, word.Paragraphs().Skip(8));
        }

        [Fact]
        public void TheNextAttachmentGetsTheNextNumberAndBothStandInTheTree()
        {
            var doc = word.OpenAct(Act.Resolution);
            foreach (var title in new[] { "Wykaz drzew", "Wykaz krzewów" })
            {
                // Paragraphs.Count indexes the last paragraph, so each attachment is added at the
                // end, after the one added before it.
                word.Host.Cursor(doc.Paragraphs[doc.Paragraphs.Count].Range.End - 1 + "");
                word.Fill("Dodawanie załącznika", null, ("Tytuł załącznika:", title));
                word.Host.Press("btnNewAtt");
            }

            Assert.Equal(new[] { "Załącznik nr 1 ", "Załącznik nr 2 " }, word.Paragraphs().Where(p => p.StartsWith("Załącznik")));
            // In the tree, each attachment shows as its number node followed by its title,
            // indented two spaces.
            Assert.Equal(new[] { "1", "  WYKAZ DRZEW", "2", "  WYKAZ KRZEWÓW" }, word.Tree().Where(n => n.Trim() == "1" || n.Trim() == "2" || n.Contains("WYKAZ")));
        }

        [Fact]
        public void ASplitImageIsInsertedWithItsLegendAndItsParts()
        {
            var doc = word.OpenAct(Act.Resolution);
            word.Host.Cursor(doc.Paragraphs[8].Range.End - 1 + "");
            // Adds an empty paragraph after the act for the image to go into.
            word.Host.TypeText("\r");
            string jpg = Path.Combine(word.Folder, "mapa.jpg");
            using (var map = new System.Drawing.Bitmap(2400, 1800))
                map.Save(jpg, System.Drawing.Imaging.ImageFormat.Jpeg);
            // a scan's resolution (JFIF: 96 dots per inch), which the encoder here leaves out
            var bytes = File.ReadAllBytes(jpg);
            // If the JFIF APP0 segment starts right after the start marker, offset 13 is the
            // density unit (1 is dots per inch), and offsets 15 and 17 are the low bytes of the
            // horizontal and vertical densities.
            bytes[13] = 1; bytes[15] = 96; bytes[17] = 96;
            File.WriteAllBytes(jpg, bytes);
            // The queued path answers the file dialog that the button opens.
            word.Host.FileNames.Enqueue(jpg);

            word.Host.Press("btnInsertSplitImage");

            Assert.Contains("Legenda:", word.Paragraphs());
            Assert.Contains("Obszar 1", word.Paragraphs());
            Assert.Equal(13, doc.InlineShapes.Count);
        }

        [Fact]
        public void AFootnoteGetsItsMarkAndClosingBracketInTheTextAndInTheNote()
        {
            var doc = word.OpenAct(Act.Resolution);
            word.Host.Cursor(doc.Paragraphs[6].Range.End - 1 + "");

            // The typed text lands in the note, because the button leaves the cursor there.
            word.Host.Press("btnInsertFootnote");
            word.Host.TypeText("Dz. U. z 2024 r. poz. 1.");

            Assert.Equal("§ 1. Uchwała określa zasady ochrony zieleni w mieście.) ", word.Paragraphs()[5]);
            Assert.Equal(1, doc.Footnotes.Count);
            Assert.Equal("\u0002) Dz. U. z 2024 r. poz. 1.", doc.StoryRanges[WdStoryType.wdFootnotesStory].Text.TrimEnd('\r'));
        }

        [Fact]
        public void AnEndnoteGetsItsMarkInBrackets()
        {
            var doc = word.OpenAct(Act.Resolution);
            word.Host.Cursor(doc.Paragraphs[7].Range.End - 1 + "");

            word.Host.Press("btnInsertEndnote");

            // The endnote's mark stands between square brackets, both in the body and in the
            // endnote story.
            Assert.Equal("§ 2. Wykonanie uchwały powierza się Prezydentowi Miasta.[] ", word.Paragraphs()[6]);
            Assert.Equal("[\u0002] ", doc.StoryRanges[WdStoryType.wdEndnotesStory].Text.TrimEnd('\r'));
            Assert.Equal(1, doc.Endnotes.Count);
        }
    }

    /// <summary>Copies of the act in Word's format: plain, and in the government template's styles (JALTAVEL).</summary>
    [Collection("Word")]
    public class WordExportTests
    {
        private readonly Word word;
        public WordExportTests(Word word) { this.word = word; }

        /// <summary>
        /// Opens the exported file in a new Word Application object, splits its text on paragraph
        /// marks, and closes it without saving.
        /// </summary>
        private string[] ParagraphsOf(string docx)
        {
            var doc = new Microsoft.Office.Interop.Word.Application().Documents.Open(docx);
            try { return doc.Content.Text.TrimEnd('\r').Split('\r'); }
            finally { doc.Close(false); }
        }

        [Fact]
        public void TheDocxExportIsACopyOfTheText()
        {
            word.OpenAct(Act.Resolution);
            string copy = Path.Combine(word.Folder, Path.GetRandomFileName() + ".docx");
            word.Host.FileNames.Enqueue(copy);

            word.Host.Press("btnExportDOCX");

            // The export must hold exactly the act's paragraphs, in the same order.
            Assert.Equal(Act.Resolution, ParagraphsOf(copy));
        }

        [Fact]
        public void TheJaltavelExportIsWrittenWhereTheUserSaid()
        {
            word.OpenAct(Act.Resolution);
            string copy = Path.Combine(word.Folder, Path.GetRandomFileName() + ".docx");
            word.Host.FileNames.Enqueue(copy);

            word.Host.Press("btnExportJALTAVEL");

            // Non-breaking spaces in the styled copy are turned into plain spaces before the
            // paragraph is matched.
            Assert.Contains("§ 1. Uchwała określa zasady ochrony zieleni w mieście.", ParagraphsOf(copy).Select(p => p.Replace('\u00A0', ' ')));
            // The save dialog and then a completion message must be the only dialogs recorded.
            Assert.Equal(new[] { "Save As: Save as type: File name: Save in:", "testhost: Zakończono zapisywanie dokumentu" }, word.Host.Dialogs);
        }

        [Fact]
        public void AnExportCancelledInItsDialogWritesNothing()
        {
            word.OpenAct(Act.Resolution);
            // No file name is queued, so the export's dialog gets no answer. The folder's file
            // count must stay the same.
            int files = Directory.GetFiles(word.Folder).Length;

            word.Host.Press("btnExportDOCX");

            Assert.Equal(files, Directory.GetFiles(word.Folder).Length);
        }
    }

    /// <summary>Without the editor (VELVENEX.UI) on the machine, what needs it ends in the add-in's own messages.</summary>
    [Collection("Word")]
    public class WithoutEditorTests
    {
        private readonly Word word;
        public WithoutEditorTests(Word word) { this.word = word; }

        [Theory]
        [InlineData("btnTechnicalXml", "testhost: Wystąpił błąd podczas tworzenia XML.")]
        [InlineData("btnDocumentMetadata", "testhost: Wystąpił błąd podczas wyświetlania metadanych dokumentu.")]
        [InlineData("btnViewPDF", "testhost: Wystapił błąd podczas generowania podglądu PDF")]
        [InlineData("btnSignDocument", "testhost: Wystąpił błąd podczas podpisywania dokumentu.")]
        public void AJobOfThePackageShowsItsMessage(string button, string message)
        {
            word.OpenAct(Act.Resolution);

            word.Host.Press(button);

            // Single requires exactly one dialog, and the message is matched only by its start.
            Assert.StartsWith(message, word.Host.Dialogs.Single());
            // A failed job must leave the act's text unchanged.
            Assert.Equal(Act.Resolution, word.Paragraphs());
        }
    }
}

namespace WordAddInTests
{
    /// <summary>
    /// The legal basis recognised in the structure pane's "BELTETO Meltaza" tab (034), against the recognition service's
    /// stand-in on this machine, whose address the configuration of the pane's domain gives (RecognitionServiceUrl).
    /// </summary>
    public class LegalBasisTests
    {
        /// <summary>
        /// Deriving from MarshalByRefObject makes the call run inside the other AppDomain, the one
        /// whose configuration file holds the service address. The test reaches it only through a
        /// proxy.
        /// </summary>
        public class Pane : System.MarshalByRefObject
        {
            /// <summary>"Rozpoznaj" on the act's legal basis, then the add-in's save of the act (LTree.OnDocumentSave).</summary>
            public void RecognizeAndSave(string zipx, string legalBasis)
            {
                // ZipxFilePath ties the pane to the package that SaveToZipx writes, and the pane
                // is disposed once the save is done.
                using (var pane = new LegislatorWord.MeltazaIntegration.Controls.MeltazaProductListPane { ZipxFilePath = zipx })
                {
                    // Answers the pane's request for the legal basis with the text given to this
                    // method.
                    pane.GetLegalBasisText += (sender, e) => e.Text = legalBasis;
                    pane.CreateControl();
                    // The pane's button and tree are looked up among the host form's descendants
                    // of the pane, each of them required to be unique.
                    WordHost.HostForm.Descendants(pane).OfType<System.Windows.Forms.Button>().Single(b => b.Text == "Rozpoznaj").PerformClick();
                    var acts = WordHost.HostForm.Descendants(pane).OfType<System.Windows.Forms.TreeView>().Single();
                    // Pumps window messages every 50 ms until the tree has nodes, for at most 200
                    // rounds, which is about ten seconds.
                    for (int i = 0; i < 200 && acts.Nodes.Count == 0; i++) { System.Windows.Forms.Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                    // The pane saves even when the tree stayed empty, and the check on the package
                    // then fails.
                    pane.SaveToZipx();
                }
            }
        }

        [Fact]
        public void TheRecognisedLegalBasisIsKeptInTheSavedPackage()
        {
            // A random temporary folder holds both the package and the pane's configuration file.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string zipx = Path.Combine(folder, "akt.zipx"), config = Path.Combine(folder, "pane.config");
            // An empty package is created first, for the pane to save into.
            Solmeren.Zipx.ZipxFileController.Create(zipx).Dispose();
            using (var server = BrameBexServer.BrameBexServer.Start())
            {
                // The pane's domain reads RecognitionServiceUrl from appSettings, and here it is
                // set to the local server's base address.
                new System.Xml.Linq.XElement("configuration", new System.Xml.Linq.XElement("appSettings", new System.Xml.Linq.XElement("add",
                    new System.Xml.Linq.XAttribute("key", "RecognitionServiceUrl"), new System.Xml.Linq.XAttribute("value", server.BaseAddress)))).Save(config);
                // ApplicationBase is the test assembly's folder, so the new domain can load Pane's
                // assembly. ConfigurationFile makes the file written above that domain's
                // configuration.
                var domain = System.AppDomain.CreateDomain("pane", null, new System.AppDomainSetup { ApplicationBase = Path.GetDirectoryName(typeof(Pane).Assembly.Location), ConfigurationFile = config });
                try
                {
                    ((Pane)domain.CreateInstanceAndUnwrap(typeof(Pane).Assembly.FullName, typeof(Pane).FullName))
                        .RecognizeAndSave(zipx, "Na podstawie art. 18 ust. 2 pkt 15 ustawy z dnia 8 marca 1990 r. o samorządzie gminnym (Dz. U. z 2023 r. poz. 40)");
                }
                finally { System.AppDomain.Unload(domain); }
            }
            // The package is read only after the server has stopped. The single legal-basis
            // element in Properties/external.xml, matched by local name whatever its namespace,
            // must contain the act's title.
            using (var package = System.IO.Compression.ZipFile.OpenRead(zipx))
            using (var reader = new StreamReader(package.GetEntry("Properties/external.xml").Open()))
                Assert.Contains("o samorządzie gminnym", System.Xml.Linq.XElement.Parse(reader.ReadToEnd()).Descendants().Single(e => e.Name.LocalName == "SolmerenLegalBasis").ToString());
            Directory.Delete(folder, true);
        }
    }
}
