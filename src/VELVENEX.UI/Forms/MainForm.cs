using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonShared.Extensions;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using Legislator.BackstageViewControls;
using Legislator.BackstageViewControls.Controllers;
using Legislator.DependencyInjection;
using Legislator.Forms.Controllers;
using Solmeren.Common.Interfeces.Forms;
using Solmeren.Core.UI.Views;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using VELVENEX.Editor.Plugins.Core;
using VELVENEX.Editor.Plugins.Core.API;
using VELVENEX.Editor.Plugins.Managment;

namespace VELVENEX.UI.Forms
{
    /// <summary>
    /// The editor's main window: the ribbon with the backstage (047) behind its "Plik" button, the documents as MDI
    /// children (<see cref="EditorForm"/>), and the plug-ins' actions on the ribbon.
    /// </summary>
    public class MainForm : RibbonForm, IRibbonMainForm
    {
        public const string PLUGINS_PAGE = "Dodatki";

        public static MainForm Current { get; private set; }

        private readonly RibbonPage m_HomePage = new RibbonPage("Narzędzia główne") { Name = "pageHome" };

        private readonly RibbonPage m_PluginsPage = new RibbonPage(PLUGINS_PAGE) { Name = "pagePlugins" };

        public MainForm()
        {
            Current = this;
            Name = "MainForm";
            Text = "Legislator";
            IsMdiContainer = true;
            Size = new Size(1200, 800);
            StartPosition = FormStartPosition.CenterScreen;

            Ribbon = new RibbonControl();
            Ribbon.BeginInit();
            Ribbon.Pages.Add(m_HomePage);
            Ribbon.Pages.Add(m_PluginsPage);
            AddButton(m_HomePage, "Dokument", "Zapisz", (s, e) => ActiveEditor?.Save());
            AddButton(m_HomePage, "Dokument", "Zapisz jako", (s, e) => ActiveEditor?.SaveAs());
            AddButton(m_HomePage, "Dokument", "Podpisz", (s, e) => ActiveEditor?.Sign(false));
            AddPluginActions();

            BackstageView = DependencyInjectionController.Instance.GetInstance<LegislatorBackstageView>();
            BackstageView.Ribbon = Ribbon;
            Ribbon.ApplicationButtonDropDownControl = BackstageView;
            Ribbon.EndInit();
            Controls.Add(Ribbon);

            var templates = DependencyInjectionController.Instance.GetInstance<ITemplatesControllerSingleton>();
            templates.NewEmptyItemClick += Job(() => NewDocument());
            templates.NewMagicFileItemClick += Job(StartMagic);
            var startup = DependencyInjectionController.Instance.GetInstance<IStartupControllerSingleton>();
            startup.NewEmptyItemClick += Job(() => NewDocument());
            startup.BrowseItemClick += Job(BrowseDocument);
            startup.MineroItemClick += Job(() => LegislatorApiController.Singleton.CreateRequest(new string[0]));
            BackstageView.RecentlyUsedFilesController.RecentlyUsedClick += (s, e) => OpenFile(e.FilePath);
            BackstageView.RecentlyUsedFilesController.BrowseItemClick += (s, e) => BrowseDocument();
            templates.NewAmendmentItemClick += Job(() => NewAmendment());
            templates.NewConsolidationItemClick += Job(() => NewConsolidation());
            templates.NewTechnicalAmendmentItemClick += Job(() => NewTechnicalAmendment());
            templates.NewFromExistingItemClick += Job(() => Browse(ZIPX_FILTER, path => NewBasedOn(path)));
            templates.NewBasedOnTemplate += (s, fileName) => Job(() => NewBasedOn(fileName))(s, EventArgs.Empty);
            templates.EditTemplate += (s, fileName) => Job(() => EditTemplate(fileName))(s, EventArgs.Empty);
            templates.NewBasedXmlFileItemClick += Job(() => Browse("Akty prawne XML (*.xml)|*.xml", path => NewBasedOnXml(path)));
            templates.NewBasedLapxFileItemClick += Job(() => Browse("Plik VELVENEX XML (*.lapx)|*.lapx", path => NewBasedOnArchive(path)));
            templates.NewBasedEdapFileItemClick += Job(() => Browse("Plik ZIP EDAP (*.zip)|*.zip", path => NewBasedOnArchive(path)));
            templates.NewBasedWordFileItemClick += Job(() => Browse("Dokumenty Word (*.docx;*.rtf)|*.docx;*.rtf", path => NewBasedOnWord(path)));
            templates.MergeCommentsItemClick += Job(() => MergeFiles(true));
            templates.MergeMultiWayProcessingItemClick += Job(() => MergeFiles(false));
            BackstageView.OptionsControlController.ShowSignaturesForm += (s, e) => ShowSignatures();
            BackstageView.RecentlyUsedFilesController.RecentlyUsedPinButtonCheckedChanged += (s, e) => RefreshRecentlyUsedList();
        }

        /// <summary>
        /// A backstage item's handler on the container's controllers, which outlive a main window: a window closed leaves
        /// the job to the one open now.
        /// </summary>
        private EventHandler Job(Action job)
        {
            return (s, e) =>
            {
                if (!IsDisposed)
                {
                    job();
                }
            };
        }

        public LegislatorBackstageView BackstageView { get; }

        protected override void Dispose(bool disposing)
        {
            if (Current == this)
            {
                Current = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The backstage lies on the form hidden, ready for the ribbon's "Plik" button, its items following the open
        /// documents.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            BackstageView.Visible = false;
            Controls.Add(BackstageView);
            BackstageView.InitializeBackstageView();
        }

        /// <summary>
        /// Legislator Magic's start (081): its templates and new documents in Word, once its licence, Word and its
        /// add-in allow it.
        /// </summary>
        public void StartMagic()
        {
            if (DependencyInjectionController.Instance.GetInstance<VELVENEX.Editor.Word.IWordControllerSingleton>().CanMagicStart().Success)
            {
                new VELVENEX.Editor.Word.Forms.MagicMainForm().Show(this);
            }
        }

        /// <summary>
        /// What the options pages changed in the loaded configuration is kept when the editor ends.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            LegislatorApiController.Singleton.ConfigFileController.Save();
        }

        public IPluginManagerControllerSingleton PluginManagerController => DependencyInjectionController.Instance.GetInstance<IPluginManagerControllerSingleton>();

        private IMessageBoxControllerSingleton MessageBoxController => DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();

        public EditorForm ActiveEditor => ActiveMdiChild as EditorForm ?? MdiChildren.OfType<EditorForm>().FirstOrDefault();

        /// <summary>
        /// The window the package is open in, or null.
        /// </summary>
        public EditorForm FindEditor(string filePath)
        {
            return filePath.IsNullOrEmpty() ? null : MdiChildren.OfType<EditorForm>()
                .FirstOrDefault(x => string.Equals(Path.GetFullPath(x.FileName), Path.GetFullPath(filePath), StringComparison.OrdinalIgnoreCase));
        }

        private BarButtonItem AddButton(RibbonPage page, string groupText, string caption, ItemClickEventHandler click)
        {
            var group = page.Groups.Cast<RibbonPageGroup>().FirstOrDefault(g => g.Text == groupText);
            if (group == null)
            {
                group = new RibbonPageGroup(groupText);
                page.Groups.Add(group);
            }
            var item = new BarButtonItem(Ribbon.Manager, caption) { Name = "btn" + caption.Replace(" ", string.Empty) };
            item.ItemClick += click;
            group.ItemLinks.Add(item);
            return item;
        }

        /// <summary>
        /// The groups of the "Dodatki" page that stand for the places the editor has no menu of its own for.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<ActionButtonLocation, string> LocationGroups = new System.Collections.Generic.Dictionary<ActionButtonLocation, string>
        {
            [ActionButtonLocation.Menu] = "Menu",
            [ActionButtonLocation.Context] = "Menu kontekstowe",
            [ActionButtonLocation.File] = "Plik",
            [ActionButtonLocation.About] = "Informacje"
        };

        /// <summary>
        /// The plug-ins' actions on the "Dodatki" page, by ButtonOrder: those of the toolbar and the ribbon in a group of
        /// the plug-in, those of the menu, the context menu, the file menu and the about box each in a group of the plug-in
        /// and the place. The main menu's are the backstage's (047, the New tab).
        /// </summary>
        private void AddPluginActions()
        {
            foreach (PluginInfo plugin in PluginManagerController.GetPlugins())
            {
                var actions = plugin.Actions
                    .Where(x => x.Visible && x.ButtonLocation != ActionButtonLocation.MainMenu)
                    .OrderBy(x => LocationGroups.ContainsKey(x.ButtonLocation) ? (int)x.ButtonLocation : -1).ThenBy(x => x.ButtonOrder);
                foreach (var action in actions)
                {
                    var info = new PluginActionInfo { Action = action, PluginInfo = plugin };
                    string group = LocationGroups.TryGetValue(action.ButtonLocation, out string place) ? plugin.Plugin.PluginName + " (" + place + ")" : plugin.Plugin.PluginName;
                    var item = AddButton(m_PluginsPage, group, action.Caption, (s, e) => PluginManagerController.ExecuteAction(info));
                    item.Description = action.Description;
                    item.Glyph = action.Icon16;
                    item.LargeGlyph = action.Icon32;
                    item.Enabled = action.Enabled;
                }
            }
        }

        #region Documents

        /// <summary>
        /// Opens the package in an editor window, or shows the window it is open in.
        /// </summary>
        public EditorForm OpenFile(string filePath)
        {
            var open = FindEditor(filePath);
            if (open != null)
            {
                open.Activate();
                return open;
            }
            var form = new EditorForm(filePath) { MdiParent = this, WindowState = FormWindowState.Maximized };
            form.Show();
            // The sender is the document window that is now in front (none when the last one closed).
            MdiChildrenChanged?.Invoke(form, MdiChildren.Length, EventArgs.Empty);
            form.FormClosed += (s, e) => MdiChildrenChanged?.Invoke(MdiChildren.FirstOrDefault(x => x != form) ?? (object)this, MdiChildren.Count(x => x != form), EventArgs.Empty);
            RefreshRecentlyUsedList(filePath);
            HideBackstageView();
            return form;
        }

        /// <summary>
        /// A new act of the default issuing body's default type (or of the type given), of the package kind given (see
        /// <see cref="LegislatorApiController.CreateDocument(string, string, ILegalActAuthor, string, DateTime, string, Action{IZipxConfiguration})"/>),
        /// in the Legislator temp folder unless a path is given, opened in the editor.
        /// </summary>
        public EditorForm NewDocument(string filePath = null, CommonShared.Enumerations.LegalActType? type = null, Action<IZipxConfiguration> kind = null)
        {
            return OpenFile(CreateDocument(filePath, type, kind));
        }

        private static string CreateDocument(string filePath, CommonShared.Enumerations.LegalActType? type = null, Action<IZipxConfiguration> kind = null)
        {
            var api = LegislatorApiController.Singleton;
            var author = api.GetAuthors().FirstOrDefault(x => x.IsDefault) ?? api.GetAuthors().FirstOrDefault();
            var body = api.ConfigFileController.ConfigFile.LegislativeBodies.FirstOrDefault(x => x.NameGenitive == author?.NameGenetive);
            type = type ?? body?.GetDefaultLegalActType() ?? CommonShared.Enumerations.LegalActType.uchwala;
            string path = filePath ?? NewFilePath();
            api.CreateDocument(path, type.ToString(), author, string.Empty, DateTime.Now, Solmeren.Zipx.Package.RootElements.XmlFiles.LegalActController.DEFAULT_TITLE, kind);
            return path;
        }

        private static string NewFilePath()
        {
            return Path.Combine(LegislatorApiController.Singleton.GetDefaultTempDirectory(), "Nowy dokument " + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".zipx");
        }

        private void BrowseDocument()
        {
            Browse(ZIPX_FILTER, path => OpenFile(path));
        }

        private const string ZIPX_FILTER = "Dokumenty programu Legislator (*.zipx)|*.zipx";

        /// <summary>
        /// The file the user chooses goes to the job.
        /// </summary>
        private void Browse(string filter, Action<string> job)
        {
            using (var dialog = new OpenFileDialog { Filter = filter })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    job(dialog.FileName);
                }
            }
        }

        #endregion

        #region The backstage's other new documents and jobs (047), also those of the instruction files (112)

        /// <summary>
        /// An act that amends other acts (044: its external link "Amendment" as master), with tracking changes on when
        /// asked.
        /// </summary>
        public EditorForm NewAmendment(string filePath = null, bool trackingChanges = false)
        {
            var editor = NewDocument(filePath, null, conf =>
                conf.ExternalRelations.Links.Add(CommonShared.Enumerations.SuperiorityType.Master, CommonShared.Enumerations.LegalActRelationType.Amendment, conf.Mark.Id, string.Empty));
            return trackingChanges ? TrackChanges(editor) : editor;
        }

        /// <summary>
        /// An announcement of a consolidated text (044: an "obwieszczenie" whose external link "ConsolidationOfAct" is master).
        /// </summary>
        public EditorForm NewConsolidation(string filePath = null)
        {
            return NewDocument(filePath, CommonShared.Enumerations.LegalActType.obwieszczenie, conf =>
                conf.ExternalRelations.Links.Add(CommonShared.Enumerations.SuperiorityType.Master, CommonShared.Enumerations.LegalActRelationType.ConsolidationOfAct, conf.Mark.Id, string.Empty));
        }

        /// <summary>
        /// A technical document of an amendment (044: its working folder marked technical).
        /// </summary>
        public EditorForm NewTechnicalAmendment(string filePath = null)
        {
            return NewDocument(filePath, null, conf => conf.WorkingFolder.IsTechnicalAmendment = true);
        }

        /// <summary>
        /// A new document made of an existing one (a template too), opened.
        /// </summary>
        public EditorForm NewBasedOn(string existingFilePath, string filePath = null)
        {
            filePath = filePath ?? NewFilePath();
            LegislatorApiController.Singleton.CreateDocumentBasedOnExistingFile(existingFilePath, filePath);
            return OpenFile(filePath);
        }

        /// <summary>
        /// A new document around an act's XML, opened.
        /// </summary>
        public EditorForm NewBasedOnXml(string xmlFilePath, string filePath = null)
        {
            filePath = filePath ?? NewFilePath();
            LegislatorApiController.Singleton.CreateDocumentBasedOnXmlFile(xmlFilePath, filePath);
            return OpenFile(filePath);
        }

        /// <summary>
        /// A new document made of a LAPX file or an EDAP ZIP, opened.
        /// </summary>
        public EditorForm NewBasedOnArchive(string archiveFilePath, string filePath = null)
        {
            filePath = filePath ?? NewFilePath();
            LegislatorApiController.Singleton.CreateDocumentBasedOnArchiveFile(archiveFilePath, filePath);
            return OpenFile(filePath);
        }

        /// <summary>
        /// A new act of the default issuing body whose text is that of a Word document, opened.
        /// </summary>
        public EditorForm NewBasedOnWord(string wordFilePath, string filePath = null)
        {
            filePath = CreateDocument(filePath);
            LegislatorApiController.Singleton.AppendWordFileAsAct(filePath, wordFilePath);
            return OpenFile(filePath);
        }

        /// <summary>
        /// The template itself, opened for editing once the templates' password (when the options ask for one) is given.
        /// </summary>
        public EditorForm EditTemplate(string templateFilePath)
        {
            return DependencyInjectionController.Instance.GetInstance<ITemplateFilesControllerSingleton>().PasswordCheck() ? OpenFile(templateFilePath) : null;
        }

        /// <summary>
        /// The list of files whose comments and proposals are merged into a new document (locked files), or of the
        /// documents of a star-shaped processing (008); the merged document opens in the editor.
        /// </summary>
        public VELVENEX.Editor.Process.CommentsMerge.Forms.FilesListForm MergeFiles(bool filesMustBeLocked)
        {
            var form = new VELVENEX.Editor.Process.CommentsMerge.Forms.FilesListForm { FilesMustBeLocked = filesMustBeLocked };
            form.OpenZipxFile += (s, e) => OpenFile(e.Entity);
            form.Show(this);
            return form;
        }

        /// <summary>
        /// The signatures of the document in front (051's list).
        /// </summary>
        public void ShowSignatures()
        {
            var editor = ActiveEditor;
            if (editor != null)
            {
                Solmeren.Security.Forms.SignatureInfos.DigitalSignaturesHelper.ShowSignatures(editor.Zipx);
            }
        }

        /// <summary>
        /// Opens the document with tracking changes on.
        /// </summary>
        public EditorForm OpenFileInTrackingChangesMode(string filePath)
        {
            return TrackChanges(OpenFile(filePath));
        }

        /// <summary>
        /// Tracking changes on, as the window's "Śledź zmiany" turns it on (the package's strategy asked the first time).
        /// </summary>
        private static EditorForm TrackChanges(EditorForm editor)
        {
            editor.TrackChanges(true, true);
            return editor;
        }

        #endregion

        #region IRibbonMainForm

        public event MdiChildrenChangedEventHandler MdiChildrenChanged;

        public bool BackstageViewVisible => BackstageView.Visible && BackstageView.Parent != null;

        public bool PreventPageChanging { set { } }

        public void ShowWaitFormMessage(string message) => MessageBoxController.ShowWaitForm(message);

        public void HideWaitForm() => MessageBoxController.HideWaitForm();

        public DialogResult ShowBetterDialog(string message, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(this, message, Text, buttons, icon);

        public new void ResumeLayout() => base.ResumeLayout();

        public void RefreshRecentlyUsedList(string filePath = null, bool refresh = true)
        {
            if (filePath != null && File.Exists(filePath))
            {
                var info = new RecentlyUsedFileInfoController().GetRecentlyUsedFileInfo(new RecentlyUsedFileInfo { FilePath = filePath, ModifyDate = File.GetLastWriteTime(filePath) });
                BackstageView.RecentlyUsedFilesController.Append(info);
            }
            if (refresh)
            {
                BackstageView.RefreshRecentlyUsed();
            }
        }

        public void MinimizeOnWordOpen(string filePath = null)
        {
            WindowState = FormWindowState.Minimized;
        }

        public void ShowPrintPreview(string pdfFilePath = null)
        {
            ShowBackstageView();
            BackstageView.ShowPrintPreview(pdfFilePath);
        }

        public void ShowExportTab(string tabName = null)
        {
            ShowBackstageView();
            BackstageView.SelectExportTab(tabName);
        }

        public void ShowShareTab()
        {
            ShowBackstageView();
            BackstageView.SelectShareTab();
        }

        public void ShowOptionsTab(string tabName = null)
        {
            ShowBackstageView();
            BackstageView.SelectOptionsTab(tabName);
        }

        public IOpenedFile GetOpenFileResult(string filePath = null)
        {
            var editor = filePath == null ? ActiveEditor : MdiChildren.OfType<EditorForm>().FirstOrDefault(x => x.FileName == filePath);
            return new OpenedFile { Succeed = editor != null, FilePath = editor?.FileName ?? filePath, EditorForm = editor };
        }

        private class OpenedFile : IOpenedFile
        {
            public bool Succeed { get; set; }
            public string FilePath { get; set; }
            public Form EditorForm { get; set; }
            public bool IsMagicFile { get; set; }
        }

        public void ShowBackstageView()
        {
            Ribbon.ShowBackstageView();
        }

        public void HideBackstageView(bool showStatusBar = true)
        {
            Ribbon.HideBackstageView();
        }

        public void DeleteTempFiles(string dir)
        {
            if (Directory.Exists(dir))
            {
                Directory.Delete(dir, true);
            }
        }

        #endregion
    }
}
