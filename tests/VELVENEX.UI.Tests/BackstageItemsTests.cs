/*
 * Tests that raise the backstage's item events on the templates and startup singletons from the
 * dependency container, as their clicks would, then check the main window's active editor, its
 * file and its MDI children. Each test shows a fresh main window through ShowMainForm, which keeps
 * it so Dispose can release it. When a job opens modal windows, Answer's WinForms timer keeps
 * ticking on the UI thread inside the modal loop while the raise call blocks, and fills in a file
 * dialog or closes the window so the call can return.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using Legislator.BackstageViewControls;
using Legislator.BackstageViewControls.Controllers;
using Legislator.DependencyInjection;
using Solmeren.Zipx;
using VELVENEX.UI.Forms;
using Xunit;

namespace VELVENEX.UI.Tests
{
    /// <summary>
    /// The backstage's items (047/062) in the editor's window: each starts its job. Without a valid key the editor is the
    /// free viewer, whose backstage hides the New tab; its items are raised from behind that check, as their clicks raise
    /// them.
    /// </summary>
    [Collection("Editor")]
    public class BackstageItemsTests : EditorTest
    {
        /// <summary>
        /// The window made by ShowMainForm; it stays null in a test that never shows one.
        /// </summary>
        private MainForm m_Form;

        /// <summary>
        /// Resolved on each use; its Raise methods run the same handlers as the backstage items.
        /// </summary>
        private ITemplatesControllerSingleton Templates => DependencyInjectionController.Instance.GetInstance<ITemplatesControllerSingleton>();

        private MainForm ShowMainForm()
        {
            m_Form = new MainForm();
            m_Form.Show();
            // Runs the pending messages of showing the window before a test raises any item.
            Application.DoEvents();
            return m_Form;
        }

        public override void Dispose()
        {
            // The window is disposed before the base cleanup runs; ?. skips it when none was made.
            m_Form?.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Depth-first: a match is yielded before the controls inside it, which are still searched;
        /// the root itself is never yielded.
        /// </summary>
        private static IEnumerable<T> All<T>(Control root) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                if (c is T t) yield return t;
                foreach (var d in All<T>(c)) yield return d;
            }
        }

        /// <summary>
        /// Answers the modal windows the job opens: a file dialog gets the file's path and opens it, another window is
        /// noted (its title and its tabs) and closed.
        /// </summary>
        private static Timer Answer(string filePath, List<string> seen = null)
        {
            // This is the WinForms timer, so Tick runs on the UI thread and reaches the modal
            // window from inside its message loop; it fires every 100 ms.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // OpenForms is copied first because closing or confirming a window changes it; a
                // window still open on a later tick is answered and noted again.
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    seen?.Add(form.Text + ":" + string.Concat(All<TabControl>(form).SelectMany(x => x.TabPages.Cast<TabPage>()).Select(x => x.Text)));
                    // The exact type leaves out subclasses of ComboBox; the last one found
                    // depth-first is taken as the file name box. The button's & mnemonic marks are
                    // dropped, so "&Open" matches "Open".
                    var name = All<ComboBox>(form).LastOrDefault(c => c.GetType() == typeof(ComboBox));
                    var open = All<Button>(form).FirstOrDefault(b => b.Text.Replace("&", "") == "Open");
                    if (name != null && open != null)
                    {
                        name.Text = filePath;
                        open.PerformClick();
                    }
                    else
                    {
                        form.Close();
                    }
                }
            };
            // The caller's using disposes the timer once the raise returns, which stops further
            // ticks.
            timer.Start();
            return timer;
        }

        private IRecentlyUsedFileInfo Kind(EditorForm editor)
        {
            // The document's kind is read from the file of the given editor, through the
            // recent-files controller.
            return new RecentlyUsedFileInfoController().GetRecentlyUsedFileInfo(new RecentlyUsedFileInfo { FilePath = editor.FileName });
        }

        [Fact]
        public void TheNewItemsMakeAnAmendmentAConsolidationAndATechnicalDocument()
        {
            var form = ShowMainForm();

            // Each raise opens a new editor that becomes ActiveEditor, so each assertion checks
            // the one just made.
            Templates.RaiseNewAmendmentItemClick(this, EventArgs.Empty);
            Assert.True(Kind(form.ActiveEditor).IsAmendment);

            Templates.RaiseNewConsolidationItemClick(this, EventArgs.Empty);
            Assert.True(Kind(form.ActiveEditor).IsConsolidation);
            Assert.Equal("obwieszczenie", LegislatorApiController.Singleton.GetLegalActMetadata(form.ActiveEditor.FileName).Type);

            Templates.RaiseNewTechnicalAmendmentItemClick(this, EventArgs.Empty);
            using (var zipx = ZipxFileController.Open(form.ActiveEditor.FileName, forceExtractAll: true))
                Assert.True(zipx.GetConfigFile<Solmeren.Zipx.Package.Properties.AmendmentElements.AmendmentWorkingFolder>().IsTechnicalAmendment);
            Assert.Equal(3, form.MdiChildren.Length);
        }

        [Fact]
        public void NewDocumentsAreMadeOfTheFileChosen()
        {
            var api = LegislatorApiController.Singleton;
            string existing = CreateAct("istniejacy.zipx", "w sprawie opłaty targowej");
            string xml = Path.Combine(Root, "akt.xml");
            // The existing act's XML is packed at the archive's root (empty folder name) into both
            // the .lapx and the EDAP zip.
            api.GetXmlFromZipx(existing).Save(xml);
            string lapx = Path.Combine(Root, "akt.lapx"), edap = Path.Combine(Root, "edap.zip");
            foreach (string archive in new[] { lapx, edap })
                using (var zip = new Ionic.Zip.ZipFile())
                {
                    zip.AddFile(xml, string.Empty);
                    zip.Save(archive);
                }
            string word = Path.Combine(Root, "projekt.docx");
            // A one-paragraph Word file written through the rich edit control in OpenXml format.
            using (var control = new DevExpress.XtraRichEdit.RichEditControl { Text = "§ 1. Ustala się stawki opłaty targowej." })
                control.SaveDocument(word, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);
            var form = ShowMainForm();

            // Each row holds the item's raise method, the file answered in its dialog and a text
            // the new document must contain.
            var items = new (Action<object, EventArgs> Raise, string File, string Text)[]
            {
                (Templates.RaiseNewFromExistingItemClick, existing, "w sprawie opłaty targowej"),
                (Templates.RaiseNewBasedXmlFileItemClick, xml, "w sprawie opłaty targowej"),
                (Templates.RaiseNewBasedLapxFileItemClick, lapx, "w sprawie opłaty targowej"),
                (Templates.RaiseNewBasedEdapFileItemClick, edap, "w sprawie opłaty targowej"),
                (Templates.RaiseNewBasedWordFileItemClick, word, "Ustala się stawki opłaty targowej."),
            };
            foreach (var item in items)
            {
                // The timer runs only while the raise call is open, answering its file dialog with
                // the row's file.
                using (Answer(item.File))
                    item.Raise(this, EventArgs.Empty);
                var editor = form.ActiveEditor;
                // The new document is a separate file from its source and exists on disk; the
                // source's path is the failure message.
                Assert.True(editor.FileName != item.File && File.Exists(editor.FileName), item.File);
                Assert.Contains(item.Text, editor.Editor.Text);
            }
            Assert.Equal(5, form.MdiChildren.Length);
        }

        [Fact]
        public void ATemplateGivesANewDocumentOrOpensItselfForEditing()
        {
            string template = CreateAct("szablon.zipx", "w sprawie szablonu");
            var form = ShowMainForm();

            // The template's path goes in the place of the event arguments.
            Templates.RaiseNewBasedOnTemplateItemClick(this, template);
            Assert.NotEqual(template, form.ActiveEditor.FileName);
            Assert.Contains("w sprawie szablonu", form.ActiveEditor.Editor.Text);

            Templates.RaiseEditTemplateItemClick(this, template);
            // Editing the template opens the template's own file instead of a copy.
            Assert.Equal(template, form.ActiveEditor.FileName);
        }

        [Fact]
        public void TheMergeItemsOpenTheListOfFilesToMerge()
        {
            var form = ShowMainForm();

            Templates.RaiseMergeCommentsItemClick(this, EventArgs.Empty);
            Templates.RaiseMergeMultiWayProcessingItemClick(this, EventArgs.Empty);

            var lists = form.OwnedForms.OfType<VELVENEX.Editor.Process.CommentsMerge.Forms.FilesListForm>().ToList();
            // The comments merge is raised first, so its list comes first and is the only one
            // requiring locked files.
            Assert.Equal(new[] { true, false }, lists.Select(x => x.FilesMustBeLocked));
            Assert.All(lists, x => Assert.True(x.Visible));
        }

        [Fact]
        public void TheStartPageOpensTheOptionsTabsAndTheOptionsShowTheDocumentsSignatures()
        {
            // Simple signing is chosen before SignDocument so the act carries one signature.
            UseSimpleSigning();
            string zipx = CreateAct();
            LegislatorApiController.Singleton.SignDocument(zipx, false);
            var form = ShowMainForm();
            form.OpenFile(zipx);
            var startup = DependencyInjectionController.Instance.GetInstance<IStartupControllerSingleton>();
            // the labels that raise them are on the start page's "Najczęściej używane"
            form.ShowBackstageView();
            form.BackstageView.StartupControlController.SelectTab("mostNeededTabItem");

            startup.RaiseOpenInstitutionOptionsTab(this, EventArgs.Empty);
            // Lets the tab switch take effect before the selected tab is read.
            Application.DoEvents();
            Assert.Equal(LegislatorBackstageView.TAB_OPTIONS, form.BackstageView.SelectedTab.Name);
            // Single requires exactly one control of that type name in the backstage.
            Assert.True(All<Control>(form.BackstageView).Single(c => c.GetType().Name == "InstitutionOptionsContainerControl").Visible);
            startup.RaiseOpenActivationOptionsTab(this, EventArgs.Empty);
            Application.DoEvents();
            Assert.True(All<Control>(form.BackstageView).Single(c => c.GetType().Name == "ActivationOptionsContainerControl").Visible);

            form.ShowOptionsTab("advencedOptionsTabItem");
            var seen = new List<string>();
            // No file dialog is expected here; each window is recorded as its title, a colon and
            // its tabs' texts, and Single proves only one window was seen before closing.
            using (Answer(null, seen))
                All<Button>(form.BackstageView).Single(b => b.Text == "Lista podpisów…").PerformClick();
            Assert.Equal("Lista podpisów: 1) Jan Kowalski", seen.Single());
        }

        [Fact]
        public void APinnedFileGoesFirstInTheRecentFiles()
        {
            string first = CreateAct("pierwszy.zipx"), second = CreateAct("drugi.zipx");
            var form = ShowMainForm();
            form.OpenFile(first);
            form.OpenFile(second);
            form.ShowBackstageView();
            form.BackstageView.SelectOpenDocsTab();
            Application.DoEvents();
            // The list is read again on each call, so the check after pinning sees the current
            // order; each item's Description holds the file's path.
            Func<RecentPinItem[]> recent = () => All<RecentItemControl>(form.BackstageView)
                .SelectMany(c => c.MainPanel.Items.OfType<RecentTabItem>()).Single(t => t.Name == "recentlyUsedTabItem").TabPanel.Items.OfType<RecentPinItem>().ToArray();
            // With none pinned, the file opened last leads.
            Assert.Equal(second, recent()[0].Description);

            // Pinning the earlier file moves it ahead of the later one.
            recent().Single(x => x.Description == first).PinButtonChecked = true;

            Assert.Equal(first, recent()[0].Description);
        }
    }
}
