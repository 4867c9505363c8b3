/*
 * Builds the backstage view in a real window, as the shell does, and drives it: every options
 * page, typing into pages and saving the configuration, password and key prompts, key-dependent
 * tabs, the print page and the recent-files list. Open runs BackstageViewControls' Program.Main
 * before taking the view's controllers from the container. Pump lets queued window messages run
 * after each step that shows or changes a page. Answer hooks Application.Idle only for the span of
 * a using block, clicking through the modal dialogs opened there and recording their titles.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using Legislator.BackstageViewControls;
using Legislator.BackstageViewControls.ContentControls;
using Legislator.BackstageViewControls.Controllers;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Forms.Controllers;
using Legislator.Security.Network.Controllers;
using Solmeren.Zipx;
using Xunit;

namespace Legislator.UI.Tests
{
    /// <summary>
    /// The backstage view (047) and its options pages (062) in a window under Xvfb, built as the editor's shell builds
    /// them: the registrars, the configuration loaded, the view made from the container's controllers and shown by
    /// the ribbon.
    /// </summary>
    [Collection("LocalApplicationData")]
    public class BackstageTests : LocalApplicationDataTest
    {
        /// <summary>
        /// Resolves from the shared container, so results depend on what earlier Program.Main calls
        /// registered there.
        /// </summary>
        private static T Get<T>() where T : class => DependencyInjectionController.Instance.GetInstance<T>();

        /// <summary>
        /// This is a pre-order walk: each control comes before its children. So First finds the
        /// outermost match, and Type relies on captions coming before their editors.
        /// </summary>
        private static IEnumerable<T> All<T>(Control root) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                if (c is T t) yield return t;
                foreach (var d in All<T>(c)) yield return d;
            }
        }

        private static void Pump()
        {
            // Five DoEvents rounds let messages posted while handling earlier ones, such as a
            // dialog's BeginInvoke, also run. Five is a fixed count, not a wait for the queue to
            // empty.
            for (int i = 0; i < 5; i++) Application.DoEvents();
        }

        /// <summary>
        /// Answers the modal dialogs the code opens until disposed: types the text into the first editor and says yes (or
        /// OK). Each is answered by its own loop once it is shown and idle (Mono raises Application.Idle on every thread; a
        /// timer started on a thread without a window ticks on the thread of the next window activated).
        /// </summary>
        private static IDisposable Answer(string text, List<string> titles)
        {
            // HashSet.Add returns false for a form already seen, so later Idle events don't queue
            // a second answer to the same dialog.
            var answered = new HashSet<Form>();
            EventHandler answer = (s, e) =>
            {
                // InvokeRequired leaves out forms of other threads. BeginInvoke posts the answer
                // to the dialog's own thread, where it runs once the dialog's modal loop takes its
                // messages.
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired && f.Modal && f.Visible && answered.Add(f)).ToList())
                    form.BeginInvoke((Action)(() =>
                    {
                        titles.Add(form.Text);
                        var edit = All<TextEdit>(form).FirstOrDefault();
                        if (edit != null) edit.Text = text;
                        // Yes is found by its DialogResult or by its caption without the mnemonic
                        // ampersand, so "&Yes" matches. Without such a button, the form is closed
                        // with OK.
                        var yes = All<Button>(form).FirstOrDefault(b => b.DialogResult == DialogResult.Yes || b.Text.Replace("&", "") == "Yes");
                        if (yes != null) yes.PerformClick();
                        else form.DialogResult = DialogResult.OK;
                    }));
            };
            Application.Idle += answer;
            // Disposing the returned Component removes the Idle handler, so answering stops when
            // the using block ends.
            var answering = new System.ComponentModel.Component();
            answering.Disposed += (s, e) => Application.Idle -= answer;
            return answering;
        }

        private Form Open(out LegislatorBackstageView view)
        {
            // Program.Main runs first, so the container can supply all twelve controllers the
            // view's constructor takes.
            Legislator.BackstageViewControls.Program.Main();
            view = new LegislatorBackstageView(Get<IShareContentControlController>(), Get<IExportContentControlController>(),
                Get<IPrintContentControlController>(), Get<IOptionsContentControlController>(), Get<IGetWindowsUserProfileController>(),
                Get<INetworkUsersContentControlController>(), Get<IRecentlyUsedContentControlController>(), Get<ITemplatesContentControlController>(),
                Get<IStartupContentControlController>(), Get<ILegislatorProductsKeysControllerSingleton>(), Get<IMessageBoxControllerSingleton>(),
                Get<ILicFileControllerSingleton>());
            var form = new Form { Size = new Size(1200, 800) };
            // The view is the ribbon's application-button drop-down. It is added hidden, after
            // which the view is initialized and ShowBackstageView is called once the form is
            // shown.
            var ribbon = new RibbonControl { ApplicationButtonDropDownControl = view };
            form.Controls.Add(ribbon);
            view.Visible = false;
            form.Controls.Add(view);
            form.Show();
            view.InitializeBackstageView();
            ribbon.ShowBackstageView();
            Pump();
            return form;
        }

        private static Control ShowOptionsPage(LegislatorBackstageView view, string page, string container)
        {
            // The page is found by its container's type name after pumping. First throws if that
            // container is not in the view's tree.
            view.SelectOptionsTab(page);
            Pump();
            return All<Control>(view).First(c => c.GetType().Name == container);
        }

        private static void Type(Control page, string caption, string text)
        {
            var controls = All<Control>(page).ToList();
            // The editor filled is the first TextEdit after the caption label in walk order. If
            // the caption is missing, FindIndex gives -1, and the page's first TextEdit is filled
            // instead.
            int label = controls.FindIndex(x => x is LabelControl && x.Text == caption);
            controls.Skip(label + 1).OfType<TextEdit>().First().EditValue = text;
        }

        [Fact]
        public void EveryOptionsPageOpensAndWhatIsChangedOnThemIsSaved()
        {
            using (var form = Open(out var view))
            {
                // Maps each tab item name to the container type it must show. A page that isn't
                // visible fails with its container name as the message.
                var pages = new Dictionary<string, string>
                {
                    ["commonOptionsTabItem"] = "CommonOptionsContainerControl", ["activationOptionsTabItem"] = "ActivationOptionsContainerControl",
                    ["institutionOptionsTabItem"] = "InstitutionOptionsContainerControl", ["authorsOptionsTabItem"] = "AuthorsOptionsContainerControl",
                    ["editOptionsTabItem"] = "EditOptionsContainerControl", ["defaultFormattingOptionsTabItem"] = "FormattingOptionsContainerControl",
                    ["digitalSignatureOptionsTabItem"] = "SignOptionsContainerControl", ["networkOptionsTabItem"] = "NetworkOptionsContainerControl",
                    ["beltetoOptionsTabItem"] = "BeltetoOptionsContainerControl", ["advencedOptionsTabItem"] = "AdvencedOptionsContainerControl",
                    ["pluginsOptionsTabItem"] = "PluginsOptionsContainerControl",
                };
                foreach (var page in pages)
                    Assert.True(ShowOptionsPage(view, page.Key, page.Value).Visible, page.Value);

                var institution = ShowOptionsPage(view, "institutionOptionsTabItem", "InstitutionOptionsContainerControl");
                Type(institution, "Nazwa", "Urząd Gminy Przykładowo");
                Type(institution, "NIP", "5250008198");
                var edit = ShowOptionsPage(view, "editOptionsTabItem", "EditOptionsContainerControl");
                All<CheckEdit>(edit).First(x => x.Text == "Nie usuwaj wdów i sierot").Checked = true;
                var network = ShowOptionsPage(view, "networkOptionsTabItem", "NetworkOptionsContainerControl");
                All<RadioButton>(network).First(x => x.Text == "Ustawienia niestandardowe").Checked = true;
                // Saving happens while the form is still open, with the three changed pages'
                // values.
                ConfigFileController.Save();
            }

            // A fresh singleton loads the file from disk, so these checks see only what Save
            // wrote.
            var saved = new ConfigFileControllerSingleton();
            saved.LoadConfigFile();
            Assert.Equal("Urząd Gminy Przykładowo", saved.ConfigFile.Institutions.GetDefault().Name);
            Assert.Equal("5250008198", saved.ConfigFile.Institutions.GetDefault().TaxId);
            Assert.True(saved.ConfigFile.EditorSettings.DisableRemovingOrphansAndWidows);
            Assert.True(saved.ConfigFile.Proxy.CustomProxy);
        }

        [Fact]
        public void AKeyDialogLeftWithoutAPasswordKeepsTheStoredMeltazaKey()
        {
            // Both values are set before Open so the page starts with a stored key. Answer then
            // fills "jan" into the key dialog, and the test checks that a dialog appeared and the
            // key is still "klucz".
            ConfigFileController.ConfigFile.EditorSettings.ShowMeltaza = true;
            ConfigFileController.ConfigFile.EditorSettings.MeltazaKey = "klucz";
            using (var form = Open(out var view))
            {
                var page = ShowOptionsPage(view, "beltetoOptionsTabItem", "BeltetoOptionsContainerControl");
                var titles = new List<string>();
                using (Answer("jan", titles))
                {
                    // Single throws unless exactly one btnGenerateKey button is on the page.
                    All<SimpleButton>(page).Single(b => b.Name == "btnGenerateKey").PerformClick();
                    Pump();
                }
                Assert.NotEmpty(titles);
                Assert.Equal("klucz", ConfigFileController.ConfigFile.EditorSettings.MeltazaKey);
            }
        }

        [Fact]
        public void WithoutAValidKeyTheFreeViewerHasNoNewDocuments()
        {
            // The key is 56 digits, 12345678 seven times, and the test expects the free version to
            // result from it.
            ConfigFileController.ConfigFile.StandardKey.Key = "12345678123456781234567812345678123456781234567812345678";
            using (var form = Open(out var view))
            {
                Assert.True(Get<ILegislatorProductsKeysControllerSingleton>().IsFreeVersion);
                // Only the new-documents tab is expected to be disabled; the open-documents tab
                // stays enabled.
                Assert.False(view.GetTab(LegislatorBackstageView.TAB_NEWDOCS).Enabled);
                Assert.True(view.GetTab(LegislatorBackstageView.TAB_OPENDOCS).Enabled);
            }
        }

        [Fact]
        public void TheOptionsOpenOnlyWithTheAdministratorsPassword()
        {
            ConfigFileController.ConfigFile.Administrative.AdminPassword.Value = "tajne";
            using (var form = Open(out var view))
            {
                var titles = new List<string>();
                // The tab selected before is kept so the test can check that the wrong password,
                // "zle", leaves the view on it.
                var info = view.SelectedTab;
                using (Answer("zle", titles))
                {
                    view.SelectedTab = view.GetTab(LegislatorBackstageView.TAB_OPTIONS);
                    Pump();
                }
                Assert.Same(info, view.SelectedTab);
                // Both Answer blocks add to the same titles list, so Contains is used rather than
                // an exact list.
                Assert.Contains("Wprowadź hasło", titles);

                using (Answer("tajne", titles))
                {
                    view.SelectedTab = view.GetTab(LegislatorBackstageView.TAB_OPTIONS);
                    Pump();
                }
                Assert.Equal(LegislatorBackstageView.TAB_OPTIONS, view.SelectedTab.Name);
            }
        }

        [Fact]
        public void PrintPageShowsThePdfAndListsTheSystemsPrinters()
        {
            // Two pages are written, so the viewer's PageCount can be checked against 2.
            string pdf = System.IO.Path.Combine(DataHome, "akt.pdf");
            using (var file = System.IO.File.Create(pdf))
            {
                var document = new iTextSharp.text.Document();
                iTextSharp.text.pdf.PdfWriter.GetInstance(document, file);
                document.Open();
                document.Add(new iTextSharp.text.Paragraph("Uchwala"));
                document.NewPage();
                document.Add(new iTextSharp.text.Paragraph("Strona druga"));
                document.Close();
            }
            Legislator.BackstageViewControls.Program.Main();
            using (var form = new Form { Size = new Size(1200, 800) })
            {
                form.Show();
                // The print content is loaded into this form, and its container is then found
                // under the form by the type name PrintContainerControl_.
                Get<IPrintContentControlController>().LoadPdf(pdf, form);
                Pump();

                var page = All<Control>(form).First(c => c.GetType().Name == "PrintContainerControl_");
                Assert.Equal(2, All<DevExpress.XtraPdfViewer.PdfViewer>(page).Single().PageCount);
                // Its data (printers, then the one-sided default) are loaded when it is first shown.
                Assert.StartsWith("<b>Druk jednostronny</b>", All<DropDownButton>(page).Single(b => b.Name == "btnDuplex").Text);
            }
        }

        [Fact]
        public void AReopenedFileKeepsItsPlaceAndClearingKeepsThePinnedOnes()
        {
            var controller = Get<IRecentlyUsedFilesController>();
            controller.Append(new RecentlyUsedFileInfo { FilePath = "/a/akt1.zipx", Pinned = true });
            controller.Append(new RecentlyUsedFileInfo { FilePath = "/a/akt2.zipx" });
            controller.Append(new RecentlyUsedFileInfo { FilePath = "/a/akt3.zipx" });
            // The fourth append names akt2 in other letter case and with a title. The list then
            // holds akt2 once, after akt3, with the new path's case and title "Uchwała". This
            // shows paths are matched without regard to case.
            controller.Append(new RecentlyUsedFileInfo { FilePath = "/A/AKT2.zipx", Title = "Uchwała" });

            var list = controller.GetList();
            Assert.Equal(new[] { "/a/akt1.zipx", "/a/akt3.zipx", "/A/AKT2.zipx" }, list.Select(x => x.FilePath));
            Assert.Equal("Uchwała", list[2].Title);

            var titles = new List<string>();
            // Clear is run with Answer in place, in case it asks for confirmation. It must return
            // true and leave only pinned akt1. A second Clear, with only pinned entries left,
            // returns false.
            using (Answer(null, titles))
                Assert.True(controller.Clear());
            Assert.Equal(new[] { "/a/akt1.zipx" }, controller.GetList().Select(x => x.FilePath));
            Assert.False(controller.Clear());
        }
    }
}
