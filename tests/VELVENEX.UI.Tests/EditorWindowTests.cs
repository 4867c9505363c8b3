/*
 * Drives the editor's main window end to end. Each test builds an act package with CreateAct and
 * opens it in a MainForm that ShowMainForm shows and keeps in m_Form. The test then acts on it
 * through the document window, the backstage, the ribbon or an instruction file, and checks what
 * lands on disk, in the recent-files JSON or in the configuration file. One test instead starts
 * the program as its own process and polls for its effects. The tests share
 * LegislatorApiController.Singleton, ConfigFileController and the folders under Root, and xUnit
 * runs the tests of the Editor collection one at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Legislator.BackstageViewControls;
using Solmeren.Zipx;
using VELVENEX.UI.Forms;
using Xunit;

namespace VELVENEX.UI.Tests
{
    /// <summary>
    /// The editor: VELVENEX.UI.exe on an act, its main window with the backstage and the document windows, the
    /// plug-ins' buttons.
    /// </summary>
    [Collection("Editor")]
    public class EditorWindowTests : EditorTest
    {
        /// <summary>
        /// The last form ShowMainForm made; it stays null in tests that never show one, which the
        /// null-conditional in Dispose allows for.
        /// </summary>
        private MainForm m_Form;

        private MainForm ShowMainForm()
        {
            m_Form = new MainForm();
            m_Form.Show();
            // DoEvents pumps the messages the newly shown window queued before the test starts
            // touching its controls.
            Application.DoEvents();
            return m_Form;
        }

        public override void Dispose()
        {
            // The form is released before the base class's own Dispose runs.
            m_Form?.Dispose();
            base.Dispose();
        }

        [Fact]
        public void TheEditorProgramOpensTheActGivenAndListsItAmongTheRecentFiles()
        {
            string zipx = CreateAct();
            // The recent-files list is a JSON file under the XDG_DATA_HOME folder inside Root, so
            // the test reads it straight from disk.
            string recent = Path.Combine(Root, "XDG_DATA_HOME", "Legislator", "RecentlyUsed.json");
            // on a first start, without a configuration, the editor writes the default one
            File.Delete(ConfigFilePath);

            // The path is quoted so that a Root containing spaces reaches the program as a single
            // argument.
            using (var editor = StartProgram("VELVENEX.UI.exe", "\"" + zipx + "\""))
            {
                // Polls every half second, at most 480 times (about four minutes). It stops early
                // when the program exits or when the recent-files file exists and names the
                // package.
                for (int i = 0; i < 480 && !editor.HasExited && !(File.Exists(recent) && File.ReadAllText(recent).Contains(Path.GetFileName(zipx))); i++)
                {
                    Thread.Sleep(500);
                }
                // Whether the program survived the wait is captured before Kill, and the program
                // is killed before asserting so that a failing assertion does not leave it
                // running.
                bool running = !editor.HasExited;
                if (running) editor.Kill();

                Assert.True(running);
                Assert.Contains(Path.GetFileName(zipx), File.ReadAllText(recent));
                // The configuration file was deleted above, so its presence shows the program
                // wrote a default one on start.
                Assert.True(File.Exists(ConfigFilePath));
            }
        }

        [Fact]
        public void ClosingTheEditorSavesWhatTheOptionsChanged()
        {
            // Loads the configuration from the test's own file so that closing the form writes
            // back to the path the assertion reads.
            ConfigFileController.LoadConfigFile(ConfigFilePath);
            var form = ShowMainForm();
            ConfigFileController.ConfigFile.EditorSettings.UserName = "Anna Nowak";

            // Closing the main form writes the configuration, including a setting changed after
            // the form was shown.
            form.Close();

            Assert.Contains("Anna Nowak", File.ReadAllText(ConfigFilePath));
        }

        [Fact]
        public void TheOpenedActShowsItsTextAndTheBackstageOffersTheDocumentsCommands()
        {
            var form = ShowMainForm();
            var backstage = form.BackstageView;
            // With no document open, Save is disabled; backstage items are looked up by their Name
            // constants.
            Assert.False(backstage.Items.OfType<DevExpress.XtraBars.Ribbon.BackstageViewItemBase>().Single(x => x.Name == LegislatorBackstageView.BTN_SAVE).Enabled);

            var editor = form.OpenFile(CreateAct());
            Application.DoEvents();

            Assert.Contains("w sprawie budżetu miasta", editor.Editor.Text);
            // Items without a Name are dropped because ToDictionary throws on a null key; two
            // items sharing a name would also throw here.
            var items = backstage.Items.OfType<DevExpress.XtraBars.Ribbon.BackstageViewItemBase>().Where(x => x.Name != null).ToDictionary(x => x.Name);
            foreach (string name in new[] { LegislatorBackstageView.BTN_SAVE, LegislatorBackstageView.BTN_SAVEAS, LegislatorBackstageView.TAB_PRINT, LegislatorBackstageView.TAB_EXPORT, LegislatorBackstageView.TAB_OPENDOCS, LegislatorBackstageView.TAB_OPTIONS })
            {
                Assert.True(items[name].Enabled, name);
            }
            // Without a valid key the editor is the free viewer: it makes no new documents.
            Assert.False(items[LegislatorBackstageView.TAB_NEWDOCS].Enabled);
        }

        [Fact]
        public void WhatIsWrittenIsSavedIntoThePackageAndShownWhenItIsOpenedAgain()
        {
            string zipx = CreateAct();
            var form = ShowMainForm();
            var editor = form.OpenFile(zipx);
            // Appending text marks the document modified, which the save below needs in order to
            // write anything.
            editor.Editor.Document.AppendText(" Uchwała wchodzi w życie z dniem podjęcia.");
            Assert.True(editor.Modified);

            // After a successful save the window is closed and the same path reopened, so the text
            // can only come from the package.
            Assert.True(editor.Save(true, false));
            editor.Close();
            var reopened = form.OpenFile(zipx);

            Assert.False(reopened.Modified);
            Assert.Contains("Uchwała wchodzi w życie z dniem podjęcia.", reopened.Editor.Text);
            // The editor's document is stored inside the package as Content\LegalAct.dat.
            Assert.True(LegislatorApiController.Singleton.FileExistsInArchive(zipx, @"Content\LegalAct.dat"));
        }

        [Fact]
        public void ASaveAsCopyGoesOnInTheWindowAndIsListedAmongTheRecentFiles()
        {
            var form = ShowMainForm();
            var editor = form.OpenFile(CreateAct());
            string copy = Path.Combine(Root, "kopia.zipx");

            // After Save As the window follows the copy, and the copy's file name must appear in
            // the recent-files JSON.
            editor.SaveAsFile(copy);

            Assert.Equal(copy, editor.FileName);
            Assert.Contains("kopia.zipx", File.ReadAllText(Path.Combine(Root, "XDG_DATA_HOME", "Legislator", "RecentlyUsed.json")));
        }

        [Fact]
        public void PrintingMakesThePdfOfTheEditorsTextAndTheFullExportThatOfTheActBesideIt()
        {
            var form = ShowMainForm();
            var editor = form.OpenFile(CreateAct());
            editor.Editor.Document.AppendText(" Tekst dopisany.");

            // The target folder is created first; ExportToPdfFile writes into it and returns the
            // PDF's path.
            string printed = editor.ExportFileHelper.ExportToPdfFile(Directory.CreateDirectory(Path.Combine(Root, "druk")).FullName);
            string exported = editor.ExportFileHelper.Export(Solmeren.Common.Enumerations.ExportSaveFormat.FULL_PDF);

            var print = new iTextSharp.text.pdf.PdfReader(printed);
            // The raw content stream of page 1 is decoded with code page 1252 and searched for the
            // appended ASCII sentence.
            Assert.Contains("Tekst dopisany.", System.Text.Encoding.GetEncoding(1252).GetString(print.GetPageContent(1)));
            // The act's own layout (VELVENEX.Export): a PDF of its own, beside the package.
            Assert.True(new iTextSharp.text.pdf.PdfReader(exported).NumberOfPages >= 1);
            // The full export is named after the package: for uchwala.zipx it is
            // uchwala.FULL_PDF.pdf in the same folder.
            Assert.Equal(Path.ChangeExtension(editor.FileName, "FULL_PDF.pdf"), exported);
            // Modified must still be false after both exports, even though text was appended
            // before them.
            Assert.False(editor.Modified);
        }

        [Fact]
        public void AnInstructionFileMakesTheNewDocumentWhereItAsksAndTheSavedPathGoesBackIntoIt()
        {
            string preferred = Path.Combine(Root, "nowa.zipx"), instructions = Path.Combine(Root, "polecenie.xml");
            // The instruction file is built with the controller the command line uses, which is
            // disposed before the form reads the file.
            using (var commandLine = new VELVENEX.UI.CommandLine.CommandLineFileController(EditorDirectory))
            {
                var file = commandLine.CreateNewFile(preferred);
                file.DocumentNumber = "XV/1/2024";
                file.DocumentDate = new DateTime(2024, 7, 1);
                commandLine.SaveCommandLineFile(file, instructions);
            }
            var form = ShowMainForm();

            Assert.True(VELVENEX.UI.Program.RunCommandLineFile(form, instructions));

            Assert.Equal(preferred, form.ActiveEditor.FileName);
            // The number set in the instruction file ends up in the created package's metadata.
            Assert.Equal("XV/1/2024", LegislatorApiController.Singleton.GetLegalActMetadata(preferred).Number);
            string saved = Path.Combine(Root, "zapisana.zipx");
            // Writing a saved path back into the instruction file replaces the preferred path read
            // from it afterwards.
            LegislatorApiController.Singleton.SaveCommandLineFilePath(instructions, saved, true);
            Assert.Equal(saved, LegislatorApiController.Singleton.GetCommandLinePrefferedFilePath(instructions));
        }

        [Fact]
        public void EachDocumentOfAnInstructionFileIsBlockedAndExportedWhereItsPreferredPathSays()
        {
            string[] acts = { CreateAct("a.zipx"), CreateAct("b.zipx", "w sprawie podatków") };
            string instructions = Path.Combine(Root, "polecenie.xml"), preferred = Path.Combine(Root, "eksport", "akt.pdf");
            using (var commandLine = new VELVENEX.UI.CommandLine.CommandLineFileController(EditorDirectory))
            {
                // Merges a PDF command for the first act and a block command for the second into
                // one instruction file.
                commandLine.SaveCommandLineFile(commandLine.MergeCommandLineFiles(commandLine.CreatePdf(acts[0], preferred, false, true), commandLine.BlockDocument(acts[1])), instructions);
            }
            var xml = System.Xml.Linq.XElement.Load(instructions);
            // Both flags are forced to true in the XML, so blocking and HTML output are expected
            // for both acts, as the assertions below check.
            xml.Element("BlockDocument").Value = xml.Element("CreateHtml").Value = "true";
            xml.Save(instructions);
            var form = ShowMainForm();

            Assert.True(VELVENEX.UI.Program.RunCommandLineFile(form, instructions));

            Assert.All(acts, x => Assert.True(form.FindEditor(x).Zipx.IsBlocked, x));
            // HtmlDecode undoes entity escaping of the Polish letters before searching. Each
            // output lands in the preferred path's folder, named after its package.
            Assert.Contains("w sprawie budżetu miasta", System.Net.WebUtility.HtmlDecode(File.ReadAllText(Path.Combine(Root, "eksport", "a.html"))));
            Assert.Contains("w sprawie podatków", System.Net.WebUtility.HtmlDecode(File.ReadAllText(Path.Combine(Root, "eksport", "b.html"))));
            // Each act's PDF is named after its package with .pdf, sits in the preferred path's
            // folder and has exactly one page.
            Assert.All(acts, x => Assert.Equal(1, new iTextSharp.text.pdf.PdfReader(Path.Combine(Root, "eksport", Path.GetFileNameWithoutExtension(x) + ".pdf")).NumberOfPages));
        }

        [Fact]
        public void AnInstructionFilesNewDocumentsAreMadeAsTheBackstagesItemsMakeThem()
        {
            string existing = CreateAct("istniejacy.zipx", "w sprawie opłaty targowej");
            string basedOn = Path.Combine(Root, "na-podstawie.zipx"), amendment = Path.Combine(Root, "nowela.zipx");
            var form = ShowMainForm();
            using (var commandLine = new VELVENEX.UI.CommandLine.CommandLineFileController(EditorDirectory))
            {
                // Saves each instruction file under a random name in Root and runs it against the
                // same form, so the documents it opens accumulate in one window.
                Func<VELVENEX.UI.CommandLine.Model.ICommandLineFile, bool> run = file =>
                {
                    string instructions = Path.Combine(Root, Path.GetRandomFileName() + ".xml");
                    commandLine.SaveCommandLineFile(file, instructions);
                    return VELVENEX.UI.Program.RunCommandLineFile(form, instructions);
                };

                Assert.True(run(commandLine.CreateNewFileBasedOnExisting(existing, basedOn)));
                Assert.Equal(basedOn, form.ActiveEditor.FileName);
                Assert.Contains("w sprawie opłaty targowej", form.ActiveEditor.Editor.Text);
                // A document based on an existing act takes its text, but the existing package
                // itself is not opened.
                Assert.Null(form.FindEditor(existing));

                // tracking changes asks for the package's strategy (the one offered is taken) and the user's function
                ConfigFileController.ConfigFile.EditorSettings.UserFunction = "Radca prawny";
                ConfigFileController.ConfigFile.EditorSettings.UserOrganizationalUnit = "Biuro Prawne";
                using (var strategy = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    // Every 100 ms, any modal form is closed with OK, which accepts the offered
                    // strategy and the user's details. A WinForms timer ticks only while messages
                    // are pumped, which the modal dialogs' own loops do.
                    strategy.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.DialogResult = DialogResult.OK);
                    strategy.Start();
                    Assert.True(run(commandLine.CreateNewAmendmentFileWithTrackingChangesMode(amendment)));
                    Assert.True(run(commandLine.OpenFileInTrackingChangesMode(existing)));
                }
                // The recent-files record of the new amendment is marked as an amendment.
                Assert.True(new RecentlyUsedFileInfoController().GetRecentlyUsedFileInfo(new RecentlyUsedFileInfo { FilePath = amendment }).IsAmendment);
                Assert.True(form.FindEditor(amendment).Editor.TrackingChanges);
                Assert.True(form.FindEditor(existing).Editor.TrackingChanges);
            }
        }

        [Fact]
        public void ABlockedDocumentOpensReadOnlyAndIsNotSaved()
        {
            string zipx = CreateAct();
            // The package is locked and disposed before the editor opens it.
            using (var package = ZipxFileController.Open(zipx, forceExtractAll: true))
            {
                package.LockDocument();
            }
            var form = ShowMainForm();
            var editor = form.OpenFile(zipx);
            editor.Editor.Document.AppendText("zmiana");

            Assert.True(editor.Editor.ReadOnly);
            // A blocked document refuses to save: Save returns false, and no editor document is
            // written into the package.
            Assert.False(editor.Save(true, false));
            Assert.False(LegislatorApiController.Singleton.FileExistsInArchive(zipx, @"Content\LegalAct.dat"));
        }

        [Fact]
        public void ASignedActWithoutTheEditorsDocumentShowsTheActsLinesAlone()
        {
            string zipx = CreateAct();
            using (var package = ZipxFileController.Open(zipx, forceExtractAll: true))
            {
                var act = package.GetXml();
                XNamespace ns = act.Name.Namespace;
                // Adds a table to the act's XML. Its column width must not show as text, and its
                // single cell must be the last line shown.
                act.Add(new XElement(ns + "tabela", new XElement(ns + "kolumny", new XElement(ns + "kolumna-szerokosc", "120.5")),
                    new XElement(ns + "wiersz", new XElement(ns + "komorka", "Opłata targowa"))));
                package.Save(ZipxFiles.XML, act, true);
            }
            UseSimpleSigning();
            LegislatorApiController.Singleton.SignDocument(zipx, false);
            var form = ShowMainForm();

            var editor = form.OpenFile(zipx);

            // Splitting on both CR and LF and dropping empty entries yields the visible lines
            // whatever line endings the editor uses.
            string[] lines = editor.Editor.Text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal("Opłata targowa", lines.Last());
            // With an array as the collection, this checks that no whole line equals the column
            // width.
            Assert.DoesNotContain("120.5", lines);
        }

        [Fact]
        public void APluginsToolbarActionRunsFromItsButton()
        {
            string zipx = CreateAct();
            var api = LegislatorApiController.Singleton;
            // The custom file points the plug-in at the service with an empty Id, so the document
            // has no record there yet.
            api.AppendCustomFile(zipx, "SaveFileInfo.json", System.Text.Encoding.UTF8.GetBytes("{\"Url\":\"" + Zsi.Url + "\",\"Token\":\"t\",\"Id\":\"\"}"));
            var form = ShowMainForm();
            form.OpenFile(zipx);

            // The plug-ins page is selected and pumped before its buttons are searched.
            form.Ribbon.SelectedPage = form.Ribbon.Pages.Cast<DevExpress.XtraBars.Ribbon.RibbonPage>().Single(x => x.Text == MainForm.PLUGINS_PAGE);
            Application.DoEvents();
            // The plug-in's button is matched by its own text and by the text of its grandparent
            // container.
            Button button = Buttons(form.Ribbon).Single(x => x.Text == "Zapisz" && x.Parent?.Parent?.Text == "EllaNix");
            button.PerformClick();

            string id = (string)Newtonsoft.Json.Linq.JObject.Parse(System.Text.Encoding.UTF8.GetString(api.GetCustomFile(zipx, "SaveFileInfo.json")))["Id"];
            Assert.NotEmpty(id);
            Assert.NotNull(Zsi.GetFilePath(id));
        }

        /// <summary>
        /// Walks the control tree depth-first and yields every Button at any depth, including
        /// buttons nested inside a Button's own children.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Button> Buttons(Control control)
        {
            foreach (Control child in control.Controls)
            {
                if (child is Button button) yield return button;
                foreach (var inner in Buttons(child)) yield return inner;
            }
        }
    }
}
