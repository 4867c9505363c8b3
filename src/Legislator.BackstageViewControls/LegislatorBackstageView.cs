/*
 * Builds the application's backstage (file) view as a DevExpress BackstageViewControl: a left pane
 * of tabs and command buttons, a header label, user picture, name and e-mail labels, and a custom
 * control box at the top right. The private constructor creates every item and control. The public
 * constructor then stores the content-control controllers, wires startup-page events and applies
 * license and network-share rules. InitializeBackstageView must run once the view sits on its main
 * form, because it picks the default tab and subscribes to MDI child events. Those events keep the
 * Save, Save As, Close, Export, Print and Share items enabled only when a document or editor is
 * active.
 */
namespace Legislator.BackstageViewControls {
    using Solmeren.Common.Interfeces.Forms;
    using Solmeren.Core.UI.Views;
    using Solmeren.WindowsForms.ControlLibrary;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors;
    using Legislator.BackstageViewControls.ContentControls;
    using Legislator.BackstageViewControls.Controllers;
    using Legislator.BackstageViewControls.Controls;
    using Legislator.BackstageViewControls.Models;
    using Legislator.BackstageViewControls.OptionsControls;
    using Legislator.Configuration;
    using Legislator.Configuration.Controllers;
    using Legislator.Configuration.Models;
    using Legislator.Forms;
    using Legislator.Forms.Controllers;
    using Legislator.Security.Network.Controllers;
    using Legislator.Win32;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class LegislatorBackstageView : BackstageViewControl, ILegislatorBackstageView {

        /// <summary>
        /// Win32 message and hit-test code sent together to the parent form so that a left mouse
        /// press on the backstage view starts a window move, as if the user had pressed the title
        /// bar.
        /// </summary>
        private const int WM_NCLBUTTONDOWN = 0xA1;
        private const int HT_CAPTION = 0x2;

        #region Window properties
        /// <summary>
        /// Assigned only in the public constructor at run time, from the message box controller's
        /// log file controller, so it stays null in the designer.
        /// </summary>
        public IConfigFileControllerSingleton ConfigFileController { get; }
        public ILegislatorProductsKeysControllerSingleton LegislatorProductsKeysController { get; private set; }
        public IMessageBoxControllerSingleton MessageBoxController { get; private set; }
        /// <summary>
        /// Derived rather than stored: it reads through MessageBoxController and returns null
        /// whenever that controller has not been assigned, which is the case at design time.
        /// </summary>
        public ILogFileControllerSingleton LogFileController {
            get {
                if (MessageBoxController.IsNotNull()) {
                    return MessageBoxController.LogFileController;
                }
                return null;
            }
        }
        public IStartupContentControlController StartupControlController { get; private set; }
        public ITemplatesContentControlController TemplatesControlController { get; private set; }
        public IRecentlyUsedFilesController RecentlyUsedFilesController { get; private set; }
        public IGetWindowsUserProfileController GetWindowsUserProfileController { get; private set; }
        public IOptionsContentControlController OptionsControlController { get; private set; }
        public IRecentlyUsedContentControlController RecentlyUsedControlController { get; private set; }
        public Office2016ControlBoxControl ControlBox { get; private set; }

        /// <summary>
        /// Backing field for ShowBackButton; ShouldClose returns it, so it also decides whether
        /// pressing the back button closes the view.
        /// </summary>
        private bool showBackButton = true;
        private bool backButtonEnabled = true;
        #endregion

        #region Constructors
        /// <summary>
        /// Builds the whole visual tree without any controllers, so both the designer and the
        /// public constructor can use it. Items.Add appends, so the order of the Create calls below
        /// is the top-to-bottom order of the left pane, with separators setting off Options and
        /// then Exit.
        /// </summary>
        private LegislatorBackstageView() : base() {
            this.LeftPaneMinWidth = 190;
            this.Style = BackstageViewStyle.Office2013;
            this.AllowDrop = true;

            // Releasing mouse capture and sending WM_NCLBUTTONDOWN with HT_CAPTION hands the press
            // to the parent form's own title-bar logic, so dragging anywhere on the view moves the
            // whole window. Nothing happens when the view has no parent form.
            this.MouseDown += (sender, e) => {
                if (e.Button == MouseButtons.Left && ParentForm.IsNotNull()) {
                    IntPtr handle = ParentForm.Handle;

                    ReleaseCapture();
                    SendMessage(handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
                }
            };

            // Create controls
            CreateHeaderLabel();
            CreateUserPicture();
            CreateDisplayNameLabel();
            CreateEmailAddressLabel();
            CreateControlBox();

            // Create tabs among left pane items
            CreateInfoTab();
            CreateNewDocsTab();
            CreateOpenDocsTab();
            CreateSaveCommandButton();
            CreateSaveAsCommandButton();
            CreatePrintTab();
            CreateShareTab();
            CreateExportTab();
            CreateNetworkUsersTab();
            CreateCloseDocumentCommandButton();
            
            CreateSeparator();

            CreateOptionsTab();
            
            CreateSeparator();

            CreateCloseApplicationCommandButton();
        }

        /// <summary>
        /// Chains to the private constructor first, so every tab and button already exists when
        /// GetTab is called here. All controller wiring is skipped when LicenseManager reports a
        /// design-time usage mode, which leaves the controller properties null inside the designer.
        /// </summary>
        public LegislatorBackstageView(IShareContentControlController shareContentControlController, IExportContentControlController exportContentControlController,
            IPrintContentControlController printControlController, IOptionsContentControlController optionsControlController,
            IGetWindowsUserProfileController getWindowsUserProfileController, INetworkUsersContentControlController networkUsersContentControlController,
            IRecentlyUsedContentControlController recentlyUsedControlController, ITemplatesContentControlController templatesContentControlController,
            IStartupContentControlController startupContentControlController, ILegislatorProductsKeysControllerSingleton legislatorProductsKeysController,
            IMessageBoxControllerSingleton messageBoxController, ILicFileControllerSingleton licFileControllerSingleton) : this() {
            if(LicenseManager.UsageMode == LicenseUsageMode.Runtime) {
                this.MessageBoxController = messageBoxController;
                // ConfigFileController is reached through the message box controller's log file
                // controller and is not passed in directly.
                this.ConfigFileController = messageBoxController.LogFileController.ConfigFileController;
                this.LegislatorProductsKeysController = legislatorProductsKeysController;
                this.TemplatesControlController = templatesContentControlController;
                this.RecentlyUsedControlController = recentlyUsedControlController;
                this.RecentlyUsedFilesController = recentlyUsedControlController.RecentlyUsedFilesController;
                this.StartupControlController = startupContentControlController;
                this.GetWindowsUserProfileController = getWindowsUserProfileController;
                this.PrintControlController = printControlController;
                this.PrintController = printControlController.PrintController;
                this.ExportContentControlController = exportContentControlController;
                this.ShareContentControlController = shareContentControlController;
                this.OptionsControlController = optionsControlController;
                this.NetworkUsersContentControlController = networkUsersContentControlController;

                // Both startup-page requests switch to the Options tab and then pick a named inner
                // tab. DoEvents first processes the messages queued by the tab switch, so the
                // options content control is shown before its inner tab is selected.
                this.StartupControlController.OpenActivationOptionsTab += (sender, e) => {
                    base.SelectedTab = this.GetTab(TAB_OPTIONS);
                    Application.DoEvents();

                    this.OptionsControlController.SelectTab("activationOptionsTabItem", this.GetTab(TAB_OPTIONS).ContentControl);
                };

                this.StartupControlController.OpenInstitutionOptionsTab += (sender, e) => {
                    base.SelectedTab = this.GetTab(TAB_OPTIONS);
                    Application.DoEvents();

                    this.OptionsControlController.SelectTab("institutionOptionsTabItem", this.GetTab(TAB_OPTIONS).ContentControl);
                };

                // The startup controller works inside the Info tab's content control, so it is
                // given that control as its parent.
                this.StartupControlController.ParentControl = this.GetTab(TAB_INFO).ContentControl;

                // The New tab stays disabled in the free version; CreateNewDocsTab creates it
                // disabled, so this line is the only place shown that can enable it.
                this.GetTab(TAB_NEWDOCS).Enabled = !this.LegislatorProductsKeysController.IsFreeVersion;

                // The network users tab is created hidden and disabled. It is revealed only when
                // the program was started from a network share and the registration in the config
                // file is not a free version; both conditions must hold.
                if(licFileControllerSingleton.WasRunningFromNetworkShare()
                   && !this.MessageBoxController.LogFileController.ConfigFileController.ConfigFile.Register.IsFreeVersion) {
                    var networkUsersTabItem = this.GetTab(TAB_NETWORKUSERS);
                    networkUsersTabItem.Visible = true;
                    networkUsersTabItem.Enabled = true;
                }

                // Fills the user picture and labels once the profile controller is set; they stay
                // hidden until ShowUserInfo becomes true in InitializeBackstageView.
                this.UpdateUserInfo();
            }
        }
        #endregion

        #region Actions
        /// <summary>
        /// Safe to call repeatedly: after the first full run IsInitialized makes later calls return
        /// at once. It expects ParentForm to be set, since both the MDI event subscription and
        /// SetTabsAndButtonsEnabled read it.
        /// </summary>
        public void InitializeBackstageView() {
            if(this.IsInitialized) {
                return;
            }

            // Falls back to the product name only when no caller has set a header text before
            // initialization.
            if(this.HeaderLabelText.IsNullOrEmpty()) {
                this.HeaderLabelText = "Legislator";
            }

            // This flag is set only here, so the default tab is chosen and the main form's MDI
            // events are subscribed at most once per instance, which keeps the handlers from being
            // attached twice.
            if(firstVisibleChanged == false) {
                firstVisibleChanged = true;

                SelectDefaultTab();

                // The MDI events come from IMainForm; if the parent form does not implement it, no
                // subscription is made and the enabled state is set only once, by the call below.
                var mainForm = this.ParentForm as IMainForm;
                if(mainForm.IsNotNull()) {
                    mainForm.MdiChildrenChanged += this.MainForm_MdiChildrenChanged;
                    mainForm.MdiChildActivate += this.MainForm_MdiChildActivate;
                }
            }

            // Runs on every initialization pass: it refreshes the control box, shows the user info
            // and aligns the item enabled states with the MDI children present at this moment.
            this.ControlBox.RefreshControlBox();
            this.ShowUserInfo = true;
            this.SetTabsAndButtonsEnabled();
            this.IsInitialized = true;
        }
        
        /// <summary>
        /// Win32 imports used by the MouseDown handler to start a window drag.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [DllImport("user32.dll")]
        private static extern bool ReleaseCapture();

        /// <summary>
        /// Returns false, so the base control does not start its transition animation.
        /// </summary>
        protected override bool ShouldStartTransitionAnimation => false;

        /// <summary>
        /// Does nothing when the profile controller returns null. Each control is updated only if
        /// it has been created; afterwards the size handler is called directly so the right-aligned
        /// picture and labels are repositioned from their new widths.
        /// </summary>
        public void UpdateUserInfo() {
            IWindowsUserProfile userProfile = this.GetWindowsUserProfileController.GetWindowsUserProfile();
            if(userProfile != null) {
                if(this.UserPicture != null) {
                    UserPicture.Image = userProfile.Avatar;
                }

                if(this.DisplayNameLabel != null) {
                    DisplayNameLabel.Text = userProfile.DisplayName;
                }

                if(this.EmailAddressLabel != null) {
                    EmailAddressLabel.Text = userProfile.EmailAddress;
                }

                this.LegislatorBackstageView_SizeChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Reloads the recently used list in the Open tab only once its controller reports it has
        /// been initialized; otherwise the call does nothing.
        /// </summary>
        public void RefreshRecentlyUsed() {
            if(this.RecentlyUsedControlController.Initialized) {
                this.RecentlyUsedControlController.RefreshItems(this.GetTab(TAB_OPENDOCS).ContentControl, null);
            }
        }

        /// <summary>
        /// Maps the DefaultTab number from the editor settings to a tab and an inner tab: 0 is Info
        /// with news, 1 is Info with most-needed items, 2 is Open with the recently used list, and
        /// 3, 4 and 5 are New with new files, plugin buttons or new templates. Any other value
        /// leaves the selection unchanged. Each case returns early when its tab is already
        /// selected, so, for example, setting 4 does not switch the inner tab while New is already
        /// showing.
        /// </summary>
        public void SelectDefaultTab() {
            switch(this.MessageBoxController.LogFileController.ConfigFileController.ConfigFile.EditorSettings.DefaultTab) {
                default: break;

                case 0: {
                    if(base.SelectedTab != null && base.SelectedTab.Name == TAB_INFO) {
                        break;
                    }

                    base.SelectedTab = this.Items
                                           .Where(x => x.Name == TAB_INFO)
                                           .FirstOrDefault() as BackstageViewTabItem;

                    this.StartupControlController.SelectTab("newsTabItem");
                    break;
                }

                case 1: {
                    if(base.SelectedTab != null && base.SelectedTab.Name == TAB_INFO) {
                        break;
                    }

                    base.SelectedTab = this.Items
                                           .Where(x => x.Name == TAB_INFO)
                                           .FirstOrDefault() as BackstageViewTabItem;

                    this.StartupControlController.SelectTab("mostNeededTabItem");
                    break;
                }

                case 2: {
                    if(base.SelectedTab != null && base.SelectedTab.Name == TAB_OPENDOCS) {
                        break;
                    }

                    base.SelectedTab = this.Items
                                           .Where(x => x.Name == TAB_OPENDOCS)
                                           .FirstOrDefault() as BackstageViewTabItem;

                    this.RecentlyUsedControlController.SelectRecentlyUsedTab(base.SelectedTab.ContentControl);
                    break;
                }

                case 3: {
                    if(base.SelectedTab != null && base.SelectedTab.Name == TAB_NEWDOCS) {
                        break;
                    }

                    base.SelectedTab = this.Items
                                           .Where(x => x.Name == TAB_NEWDOCS)
                                           .FirstOrDefault() as BackstageViewTabItem;

                    this.TemplatesControlController.SelectTab("newFilesTabItem", this.GetTab(TAB_NEWDOCS).ContentControl);
                    break;
                }

                case 4: {
                    if(base.SelectedTab != null && base.SelectedTab.Name == TAB_NEWDOCS) {
                        break;
                    }

                    base.SelectedTab = this.Items
                                           .Where(x => x.Name == TAB_NEWDOCS)
                                           .FirstOrDefault() as BackstageViewTabItem;

                    this.TemplatesControlController.SelectTab("pluginButtonsTabItem", this.GetTab(TAB_NEWDOCS).ContentControl);
                    break;
                }

                case 5: {
                    if(base.SelectedTab != null && base.SelectedTab.Name == TAB_NEWDOCS) {
                        break;
                    }

                    base.SelectedTab = this.Items
                                           .Where(x => x.Name == TAB_NEWDOCS)
                                           .FirstOrDefault() as BackstageViewTabItem;

                    this.TemplatesControlController.SelectTab("newTemplateFilesTabItem", this.GetTab(TAB_NEWDOCS).ContentControl);
                    break;
                }
            }
        }

        /// <summary>
        /// An empty or null name means the common options page. When that page is requested and an
        /// admin password is set in the config file, the user is sent to the Info tab's
        /// personalization page instead of the Options tab. Any other name goes straight to that
        /// inner tab of Options.
        /// </summary>
        public void SelectOptionsTab(string optionsTabName = null) {
            if(optionsTabName.IsNullOrEmpty()) {
                optionsTabName = "commonOptionsTabItem";
            }

            if(optionsTabName.Equals("commonOptionsTabItem") && ConfigFileController.ConfigFile.Administrative.AdminPassword.Value.IsNotNullOrEmpty()) {
                base.SelectedTab = this.Items
                       .Where(x => x.Name == TAB_INFO)
                       .FirstOrDefault() as BackstageViewTabItem;

                // DoEvents processes the pending messages from the tab switch, and Refresh
                // repaints the info content, before the startup controller selects its inner tab.
                Application.DoEvents();
                this.GetTab(TAB_INFO).ContentControl.Refresh();
                this.StartupControlController.SelectTab("personalizationTabItem");
            }
            else {
                base.SelectedTab = this.Items
                       .Where(x => x.Name == TAB_OPTIONS)
                       .FirstOrDefault() as BackstageViewTabItem;

                Application.DoEvents();
                this.OptionsControlController.SelectTab(optionsTabName, this.GetTab(TAB_OPTIONS).ContentControl);
            }
        }

        /// <summary>
        /// When the caller says the backstage view is not visible, the early return is skipped, so
        /// the Open tab and its recently used list are selected again even if Open is already the
        /// current tab.
        /// </summary>
        public void SelectOpenDocsTab(bool backstageViewVisible = true) {
            if(backstageViewVisible && base.SelectedTab != null && base.SelectedTab.Name == TAB_OPENDOCS) {
                return;
            }

            base.SelectedTab = this.Items
                                   .Where(x => x.Name == TAB_OPENDOCS)
                                   .FirstOrDefault() as BackstageViewTabItem;

            this.RecentlyUsedControlController.SelectRecentlyUsedTab(base.SelectedTab.ContentControl);
        }

        /// <summary>
        /// Returns early when New is already current, so an inner tab picked earlier is kept;
        /// otherwise New opens on its new-files page.
        /// </summary>
        public void SelectNewDocsTab() {
            if(base.SelectedTab != null && base.SelectedTab.Name == TAB_NEWDOCS) {
                return;
            }

            base.SelectedTab = this.Items
                                   .Where(x => x.Name == TAB_NEWDOCS)
                                   .FirstOrDefault() as BackstageViewTabItem;

            this.TemplatesControlController.SelectTab("newFilesTabItem", this.GetTab(TAB_NEWDOCS).ContentControl);
        }

        /// <summary>
        /// Does nothing while the Export tab is disabled, which SetTabsAndButtonsEnabled arranges
        /// whenever the active MDI child is not a file editor. A null or empty tab name is passed
        /// to the export controller as an empty string.
        /// </summary>
        public void SelectExportTab(string tabName = null) {
            if(this.GetTab(TAB_EXPORT).Enabled) {
                if(base.SelectedTab != null && base.SelectedTab.Name == TAB_EXPORT) {
                    return;
                }

                base.SelectedTab = this.Items.Where(x => x.Name == TAB_EXPORT).FirstOrDefault() as BackstageViewTabItem;
                Application.DoEvents();

                if(tabName.IsNotNullOrEmpty()) {
                    this.ExportContentControlController.SelectTab(tabName, this.GetTab(TAB_EXPORT).ContentControl);
                } else {
                    this.ExportContentControlController.SelectTab(string.Empty, this.GetTab(TAB_EXPORT).ContentControl);
                }
            }
        }

        /// <summary>
        /// Like SelectExportTab, this acts only while the Share tab is enabled and returns early if
        /// Share is already selected.
        /// </summary>
        public void SelectShareTab() {
            if(this.GetTab(TAB_SHARE).Enabled) {
                if(base.SelectedTab != null && base.SelectedTab.Name == TAB_SHARE) {
                    return;
                }

                base.SelectedTab = this.Items.Where(x => x.Name == TAB_SHARE).FirstOrDefault() as BackstageViewTabItem;
                this.ShareContentControlController.SelectTab(this.GetTab(TAB_SHARE).ContentControl);
            }
        }

        /// <summary>
        /// Switches to Print and decides which PDF to show. The preview already loaded is reused
        /// when the active editor is unmodified, the print controller has a document open and that
        /// document's zipx file name equals the editor's file name. Otherwise a new PDF is created
        /// from the active editor, unless the given path already names an existing file. The PDF is
        /// loaded only when the path refers to an existing file.
        /// </summary>
        public void ShowPrintPreview(string pdfFilePath = null) {
            base.SelectedTab = this.Items.Where(x => x.Name == TAB_PRINT).FirstOrDefault() as BackstageViewTabItem;

            try {
                // BeginUpdate is paired with EndUpdate in the finally block, so the view resumes
                // its updates even when PDF creation or loading throws.
                base.BeginUpdate();

                IFileEditorForm activeEditorForm = this.GetActiveEditorForm();
                if(!activeEditorForm.Modified
                   && this.PrintControlController.IsDocumentOpened
                   && activeEditorForm.FileName.Equals(this.PrintController.ZipxFileName)) {
                    // Show opened document in preview
                } else {
                    if(!pdfFilePath.FileExists()) {
                        pdfFilePath = this.PrintController.CreatePdfDocument(this.GetActiveEditorForm());
                    }
                }

                if(pdfFilePath.FileExists()) {
                    this.PrintControlController.LoadPdf(
                        pdfFilePath,
                        this.GetTab(TAB_PRINT).ContentControl
                    );
                }
            } finally {
                base.EndUpdate();
            }
        }

        /// <summary>
        /// Exit closes the parent form itself, not just the active document, and the item closes
        /// the backstage view on click.
        /// </summary>
        private void CreateCloseApplicationCommandButton() {
            var btnCloseApp = new BackstageViewButtonItem {
                Caption = "Zakończ",
                Enabled = true,
                Name = "btnCloseApp",
                CloseBackstageViewOnClick = true,
            };

            btnCloseApp.ItemPressed += (sender, e) => {
                if(this.ParentForm.IsNotNull()) {
                    this.ParentForm.Close();
                }
            };

            base.Items.Add(btnCloseApp);
        }

        /// <summary>
        /// Pressing Options always shows the common options page inside the Options tab's content
        /// control.
        /// </summary>
        private void CreateOptionsTab() {
            var btnOptions = new BackstageViewTabItem {
                Caption = "Opcje",
                Enabled = true,
                Name = TAB_OPTIONS,
            };

            btnOptions.ItemPressed += (sender, e) => {
                BackstageViewTabItem item = e.Item as BackstageViewTabItem;
                this.OptionsControlController.SelectTab("commonOptionsTabItem", item.ContentControl);
            };

            base.Items.Add(btnOptions);
        }

        private void CreateSeparator() {
            var btnSeparator = new BackstageViewItemSeparator();
            base.Items.Add(btnSeparator);
        }

        /// <summary>
        /// Created disabled; SetTabsAndButtonsEnabled enables it whenever the parent form has any
        /// MDI child, and pressing it closes only the active child.
        /// </summary>
        private void CreateCloseDocumentCommandButton() {
            var btnSaveAs = new BackstageViewButtonItem {
                Caption = "Zamknij",
                Enabled = false,
                Name = BTN_CLOSEDOC,
                CloseBackstageViewOnClick = true,
            };

            btnSaveAs.ItemPressed += (sender, e) => {
                // The enabled check is repeated here, so a press that reaches the handler while
                // the item is disabled does nothing.
                if(e.Item.Enabled) {
                    Form form = ParentForm;
                    if(form.IsNotNull() && form.ActiveMdiChild.IsNotNull()) {
                        form.ActiveMdiChild.Close();
                    }
                } 
            };

            base.Items.Add(btnSaveAs);
        }

        /// <summary>
        /// Created disabled; it is enabled only while the active MDI child is a file editor.
        /// Pressing it opens the export controller with no particular inner tab.
        /// </summary>
        private void CreateExportTab() {
            var btnExport = new BackstageViewTabItem {
                Caption = "Eksportuj",
                Enabled = false,
                Name = TAB_EXPORT,
            };

            btnExport.ItemPressed += (sender, e) => {
                this.ExportContentControlController.SelectTab(string.Empty, this.GetTab(TAB_EXPORT).ContentControl);
            };

            base.Items.Add(btnExport);
        }

        private void CreateShareTab() {
            var btnShare = new BackstageViewTabItem {
                Caption = "Udostępnij",
                Enabled = false,
                Name = TAB_SHARE,
            };

            btnShare.ItemPressed += (sender, e) => {
                this.ShareContentControlController.SelectTab(this.GetTab(TAB_SHARE).ContentControl);
            };

            base.Items.Add(btnShare);
        }
  
        /// <summary>
        /// Created disabled and enabled only for a file editor child. On press the current preview
        /// is kept if it already shows the unmodified active document; otherwise a PDF is created
        /// from the active editor and loaded into the Print tab.
        /// </summary>
        private void CreatePrintTab() {
            var btnPrint = new BackstageViewTabItem {
                Caption = "Drukuj",
                Enabled = false,
                Name = TAB_PRINT,
            };

            btnPrint.ItemPressed += (sender, e) => {
                try {
                    base.BeginUpdate();

                    BackstageViewTabItem backstageViewTabItem = e.Item as BackstageViewTabItem;
                    if(backstageViewTabItem.IsNotNull() && backstageViewTabItem.Enabled) {
                        IFileEditorForm activeEditorForm = this.GetActiveEditorForm();
                        if(!activeEditorForm.Modified
                           && this.PrintControlController.IsDocumentOpened
                           && activeEditorForm.FileName.Equals(this.PrintController.ZipxFileName)) {
                            // Show opened document in preview
                            return;
                        }

                        this.PrintControlController.LoadPdf(
                            this.PrintController.CreatePdfDocument(activeEditorForm), // Print active document
                            this.GetTab(TAB_PRINT).ContentControl
                        );
                    }
                } finally {
                    base.EndUpdate();
                }
            };

            base.Items.Add(btnPrint);
        }

        /// <summary>
        /// Created hidden and disabled; only the public constructor reveals it, when running from a
        /// network share in a non-free registration.
        /// </summary>
        private void CreateNetworkUsersTab() {
            var btnNetworkUsers = new BackstageViewTabItem {
                Caption = "Użytkownicy",
                Visible = false,
                Enabled = false,
                Name = TAB_NETWORKUSERS,
            };

            btnNetworkUsers.ItemPressed += (sender, e) => {
                try {
                    base.BeginUpdate();

                    var backstageViewTabItem = e.Item as BackstageViewTabItem;
                    if(backstageViewTabItem.IsNotNull() && backstageViewTabItem.Enabled) {
                        this.NetworkUsersContentControlController.SelectTab(backstageViewTabItem.ContentControl);
                    }
                } finally {
                    base.EndUpdate();
                }                
            };

            base.Items.Add(btnNetworkUsers);
        }

        /// <summary>
        /// Created disabled; enabled only when the active MDI child is a file editor. After Save As
        /// the parent form is asked to hide the backstage view.
        /// </summary>
        private void CreateSaveAsCommandButton() {
            var btnSaveAs = new BackstageViewButtonItem {
                Caption = "Zapisz jako",
                Enabled = false,
                Name = BTN_SAVEAS,
                CloseBackstageViewOnClick = true,
            };

            btnSaveAs.ItemPressed += (sender, e) => {
                if(e.Item.Enabled) {
                    IFileEditorForm fileEditorForm = this.GetActiveEditorForm();
                    if(fileEditorForm.IsNotNull()) {
                        fileEditorForm.SaveAs();
                        if(ParentForm.IsNotNull()) {
                            (ParentForm as IRibbonMainForm).HideBackstageView(true);
                        }
                    }
                }
            };

            base.Items.Add(btnSaveAs);
        }

        /// <summary>
        /// Works like Save As but calls Save with fixed arguments; the backstage view is then
        /// hidden through the parent's IRibbonMainForm interface.
        /// </summary>
        private void CreateSaveCommandButton() {
            var btnSave = new BackstageViewButtonItem {
                Caption = "Zapisz",
                Enabled = false,
                Name = BTN_SAVE,
                CloseBackstageViewOnClick = true,
            };

            btnSave.ItemPressed += (sender, e) => {
                if(e.Item.Enabled) {
                    IFileEditorForm fileEditorForm = this.GetActiveEditorForm();

                    if(fileEditorForm.IsNotNull()) {
                        fileEditorForm.Save(false, true, false);
                        if(ParentForm.IsNotNull()) {
                            (ParentForm as IRibbonMainForm).HideBackstageView(true);
                        }
                    }
                }
            };

            base.Items.Add(btnSave);
        }

        /// <summary>
        /// These names are set as each item's Name and used to find the items again through GetTab,
        /// GetButton and Items.Where; renaming one means changing every lookup that uses it.
        /// </summary>
        public const string TAB_INFO = "tabInformations";
        public const string TAB_OPENDOCS = "tabOpenDocs";
        public const string TAB_OPTIONS = "tabOptions";
        public const string TAB_ACCOUNT = "tabAccount";
        public const string TAB_NEWDOCS = "tabNewDocs";
        public const string TAB_PRINT = "tabPrint";
        public const string TAB_SHARE = "tabShare";
        public const string TAB_EXPORT = "tabExport";
        public const string TAB_NETWORKUSERS = "tabNetworkUsers";

        /// <summary>
        /// Open is enabled from the start. Pressing it shows the recently used list in the tab's
        /// own content control.
        /// </summary>
        private void CreateOpenDocsTab() {
            var btnOpenDocs = new BackstageViewTabItem {
                Caption = "Otwórz",
                Enabled = true,
                Name = TAB_OPENDOCS,
            };

            btnOpenDocs.ItemPressed += (sender, e) => {
                var item = e.Item as BackstageViewTabItem;
                this.RecentlyUsedControlController.SelectRecentlyUsedTab(item.ContentControl);
            };

            base.Items.Add(btnOpenDocs);
        }

        /// <summary>
        /// Button names looked up through GetButton when enabling Save, Save As and Close.
        /// </summary>
        public const string BTN_NEWEMPTY = "btnNewEmpty";
        public const string BTN_SAVE = "btnSave";
        public const string BTN_SAVEAS = "btnSaveAs";
        public const string BTN_CLOSEDOC = "btnCloseDocument";

        /// <summary>
        /// The handler always opens on the new-files page, whatever inner tab was shown last.
        /// </summary>
        private void CreateNewDocsTab() {
            var btnNewDocs = new BackstageViewTabItem {
                Caption = "Nowe",
                Enabled = false,
                Name = TAB_NEWDOCS,
            };

            this.Items.Add(btnNewDocs);

            btnNewDocs.ItemPressed += (sender, e) => {
                var item = e.Item as BackstageViewTabItem;
                this.TemplatesControlController.SelectTab("newFilesTabItem", item.ContentControl);
            };
        }

        /// <summary>
        /// Pressing Info passes null to the startup controller instead of a named inner tab.
        /// </summary>
        private void CreateInfoTab() {
            var btnInfo = new BackstageViewTabItem {
                Caption = "Informacje",
                Enabled = true,
                Name = TAB_INFO,
            };

            btnInfo.ItemPressed += (sender, e) => {
                this.StartupControlController.SelectTab(null);
            };

            base.Items.Add(btnInfo);
        }

        #region Events
        /// <summary>
        /// Switching the active MDI child recomputes the enabled state from the parent form's
        /// current children.
        /// </summary>
        private void MainForm_MdiChildActivate(object sender, EventArgs e) {
            SetTabsAndButtonsEnabled();
        }

        /// <summary>
        /// Uses the event's child count for the Close button and the sender's type for the
        /// editor-only items, for example a count of 2 with a sender that is not an IFileEditorForm
        /// enables Close but disables Save, Save As, Export, Print and Share.
        /// </summary>
        private void MainForm_MdiChildrenChanged(object sender, int childCount, EventArgs e) {
            bool tabsEnabled = childCount > 0;
            bool isEditor = (sender as IFileEditorForm).IsNotNull();

            SetTabsAndButtonsEnabled(tabsEnabled, isEditor);
        }
        #endregion

        /// <summary>
        /// Does nothing without a parent form; otherwise any MDI child enables Close, and an active
        /// child that is an IFileEditorForm enables the editor items.
        /// </summary>
        private void SetTabsAndButtonsEnabled() {
            if(ParentForm.IsNotNull()) {
                SetTabsAndButtonsEnabled(ParentForm.MdiChildren.Any(), ParentForm.ActiveMdiChild is IFileEditorForm);
            }
        }

        /// <summary>
        /// The enabled flag covers only Close; Save, Save As, Export, Print and Share all follow
        /// isEditor.
        /// </summary>
        private void SetTabsAndButtonsEnabled(bool enabled, bool isEditor) {
            this.GetButton(BTN_SAVE).Enabled = isEditor;
            this.GetButton(BTN_SAVEAS).Enabled = isEditor;
            this.GetButton(BTN_CLOSEDOC).Enabled = enabled;

            this.GetTab(TAB_EXPORT).Enabled = isEditor;
            this.GetTab(TAB_PRINT).Enabled = isEditor;
            this.GetTab(TAB_SHARE).Enabled = isEditor;
        }

        /// <summary>
        /// Finds the main form through the MainForm extension instead of ParentForm, and returns
        /// null when there is none or when its active MDI child is not a file editor.
        /// </summary>
        private IFileEditorForm GetActiveEditorForm() {
            var mainForm = new object().MainForm<IRibbonMainForm>();
            if(mainForm.IsNotNull()) {
                return mainForm.ActiveMdiChild as IFileEditorForm;
            }
            return null;
        }
        #endregion

        #region Controls
        /// <summary>
        /// The e-mail label sits 50 scaled pixels from the top, below the name label at 35; its
        /// horizontal position is set in the size handler.
        /// </summary>
        private void CreateEmailAddressLabel() {
            EmailAddressLabel = new LabelControl {
                Top = User32.ScaleSize(50),
                Name = "EmailAddressLabel",
                Text = "   ",
                Visible = false,
                Enabled = false,
            };

            EmailAddressLabel.Font = User32.ScaleDownFontSize(EmailAddressLabel.Font);

            base.Controls.Add(EmailAddressLabel);
        }

        private void CreateDisplayNameLabel() {
            DisplayNameLabel = new LabelControl {
                Top = User32.ScaleSize(35),
                Name = "DisplayNameLabel",
                Text = "   ",
                Visible = false,
                Enabled = false,
            };

            DisplayNameLabel.Font = User32.ScaleDownFontSize(DisplayNameLabel.Font);

            base.Controls.Add(DisplayNameLabel);
        }

        /// <summary>
        /// The picture is 33 by 33 scaled pixels. Creating it also subscribes the size handler,
        /// which right-aligns the picture, both labels and the control box.
        /// </summary>
        private void CreateUserPicture() {
            UserPicture = new PictureBox {
                Width = User32.ScaleSize(33),
                Height = User32.ScaleSize(33),
                SizeMode = PictureBoxSizeMode.Zoom,
                BackColor = Color.Transparent,

                Top = User32.ScaleSize(30),
                Visible = false,
            };

            base.Controls.Add(UserPicture);

            this.SizeChanged += LegislatorBackstageView_SizeChanged;
        }

        /// <summary>
        /// The control box starts hidden and is placed at the top-right edge by the size handler.
        /// </summary>
        private void CreateControlBox() {
            ControlBox = new Office2016ControlBoxControl();
            ControlBox.Visible = false;

            base.Controls.Add(ControlBox);
        }

        /// <summary>
        /// Positions are measured from the right edge of the client area. With X 0, width 1000,
        /// picture width 33 and a label 120 wide, the picture's Left is 962 and the label's Left is
        /// 832. With a control box 100 wide, it sits at Left 900 and Top 0 when the form is
        /// maximized, and at Left 899 and Top 1 otherwise, leaving a one-pixel margin for the
        /// window border.
        /// </summary>
        private void LegislatorBackstageView_SizeChanged(object sender, EventArgs e) {
            UserPicture.Left = ClientRectangle.Location.X + (ClientRectangle.Width - (UserPicture.Width + 5));

            DisplayNameLabel.Left = ClientRectangle.Location.X + (ClientRectangle.Width - (DisplayNameLabel.Width + UserPicture.Width + 15));
            EmailAddressLabel.Left = ClientRectangle.Location.X + (ClientRectangle.Width - (EmailAddressLabel.Width + UserPicture.Width + 15));

            if(this.FindForm() != null) {
                if(this.FindForm().WindowState == System.Windows.Forms.FormWindowState.Maximized) {
                    this.ControlBox.Top = 0;
                    this.ControlBox.Left = this.ClientRectangle.Location.X + (ClientRectangle.Width - ControlBox.Width);
                } else {
                    this.ControlBox.Top = 1;
                    this.ControlBox.Left = this.ClientRectangle.Location.X + (ClientRectangle.Width - (ControlBox.Width + 1));
                }
            }
        }

        /// <summary>
        /// The header label is placed at fixed unscaled coordinates with a 20-point font that is
        /// then passed through ScaleDownFontSize. It starts hidden and is shown only while the back
        /// button is hidden.
        /// </summary>
        private void CreateHeaderLabel() {
            HeaderLabel = new LabelControl {
                Left = 25,
                Top = 20,
                ForeColor = Color.White,
                Name = "HeaderLabel",
                Text = string.Empty,
                Visible = false,
            };

            Font font = new Font(HeaderLabel.Font.FontFamily, 20, FontStyle.Regular);
            HeaderLabel.Font = User32.ScaleDownFontSize(font);

            base.Controls.Add(HeaderLabel);
        }
        #endregion

        #region Properties
        private LabelControl HeaderLabel;
        private PictureBox UserPicture;
        private LabelControl DisplayNameLabel;
        private LabelControl EmailAddressLabel;

        /// <summary>
        /// Setting it shows or hides the picture and both labels together, skipping any not yet
        /// created, then invalidates the view so it repaints.
        /// </summary>
        public bool ShowUserInfo {
            get {
                return this.showUserInfo;
            }
            set {
                this.showUserInfo = value;

                if(this.UserPicture != null) {
                    this.UserPicture.Visible = value;
                }
                if(this.DisplayNameLabel != null) {
                    this.DisplayNameLabel.Visible = value;
                }
                if(this.EmailAddressLabel != null) {
                    this.EmailAddressLabel.Visible = value;
                }

                this.Invalidate();
            }
        }

        /// <summary>
        /// The header label and the back button are exclusive: the label is visible only when
        /// ShowBackButton is false. The value also decides, through ShouldClose, whether the back
        /// button closes the view.
        /// </summary>
        public bool ShowBackButton {
            get {
                return this.showBackButton;
            }
            set {
                this.showBackButton = value;

                if(this.HeaderLabel != null) {
                    this.HeaderLabel.Visible = !value;
                }

                this.Invalidate();
            }
        }

        /// <summary>
        /// Only stores the flag and repaints; nothing shown in this class reads the field.
        /// </summary>
        public bool BackButtonEnabled {
            get {
                return this.backButtonEnabled;
            }
            set {
                this.backButtonEnabled = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Reads null and ignores writes when the header label has not been created.
        /// </summary>
        public string HeaderLabelText {
            get {
                return this.HeaderLabel?.Text;
            }
            set {
                if(HeaderLabel != null) {
                    HeaderLabel.Text = value;
                    this.Invalidate();
                }
            }
        }

        private bool showUserInfo = false;
        private bool firstVisibleChanged = false;

        public bool IsInitialized { get; private set; }

        /// <summary>
        /// Assigned from the print content controller in the public constructor and used to create
        /// PDFs and compare the previewed zipx file name.
        /// </summary>
        private IPrintController PrintController;

        private IPrintContentControlController PrintControlController;

        private IExportContentControlController ExportContentControlController;

        private IShareContentControlController ShareContentControlController;

        private INetworkUsersContentControlController NetworkUsersContentControlController;

        #endregion

        #region Paint
        /// <summary>
        /// Replaces the standard Office 2013 painter and view info with the program's own
        /// subclasses, which the base control uses for drawing and layout.
        /// </summary>
        protected override BackstageViewPainter CreatePainter() {
            return new LegislatorOffice2013BackstageViewPainter();
        }

        protected override BackstageViewInfo CreateViewInfo() {
            return new LegislatorOffice2013BackstageViewInfo(this);
        }

        /// <summary>
        /// When ShouldClose returns false the base handler is skipped, so the back button leaves
        /// the backstage view open.
        /// </summary>
        protected override void OnBackButtonClick() {
            LegislatorOffice2013BackstageViewInfo vi = this.ViewInfo as LegislatorOffice2013BackstageViewInfo;
            if(!this.ShouldClose(vi)) {
                return;
            }

            base.OnBackButtonClick();
        }

        /// <summary>
        /// Virtual so that a derived view can decide differently; here the decision depends only on
        /// ShowBackButton.
        /// </summary>
        protected virtual bool ShouldClose(LegislatorOffice2013BackstageViewInfo vi) {
            return this.showBackButton;
        }
        #endregion

        /// <summary>
        /// Guards the Options tab with the admin password from the config file. When a password is
        /// set, the user is asked for it; a wrong entry shows a warning, and a cancelled dialog
        /// does the same without a warning. In both cases the Options tab is deselected, the
        /// passed-in item is set as selected again, and the base handler is not called. The
        /// comparison is an exact, case-sensitive string match.
        /// </summary>
        protected override void OnSelectedTabChanged(BackstageViewTabItem item) {
            var selectedTab = this.SelectedTab;

            // The check is skipped while the products key controller is null, as it is at design
            // time.
            if(selectedTab.IsNotNull() && selectedTab.Name == TAB_OPTIONS && LegislatorProductsKeysController.IsNotNull()) {
                var adminPassword = this.LegislatorProductsKeysController.ConfigFileController.ConfigFile.Administrative.AdminPassword.Value;

                if(adminPassword.IsNotNullOrEmpty()) {
                    string inputedPassword = string.Empty;

                    if(MessageBoxController.InputBox("Wprowadź hasło", "Wprowadź hasło zabezpieczenia opcji programu", ref inputedPassword) == DialogResult.OK) {
                        if(!inputedPassword.Equals(adminPassword)) {
                            MessageBoxController.ShowWarning("Wpisane hasło nie jest poprawne!");
                            selectedTab.Selected = false;
                            base.SelectedTab = item;
                            return; // Do not allow to enter options tab
                        }
                    } else {
                        selectedTab.Selected = false;
                        base.SelectedTab = item;
                        return; // Do not allow to enter options tab
                    }
                }
            }

            base.OnSelectedTabChanged(item);
        }

        /// <summary>
        /// Only file drops are accepted, with the copy effect; any other dragged data is refused.
        /// </summary>
        protected override void OnDragEnter(DragEventArgs e) {
            if(e.Data.GetDataPresent(DataFormats.FileDrop) == true) {
                e.Effect = DragDropEffects.Copy;
            } else {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Forwards the drop to the parent form's RaiseDragDrop through dynamic binding, resolved
        /// at run time, so any exception there, including a binder error when the parent has no
        /// such method, is caught. The error is shown through the message box controller via
        /// SafeInvoke, and if that also throws, it is written to the log instead.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs e) {
            try {
                dynamic parentForm = this.ParentForm;

                if(parentForm != null) {
                    parentForm.RaiseDragDrop(e);
                }
            } catch(Exception ex) {
                try {
                    this.SafeInvoke((f) => {
                        f.MessageBoxController.ShowException(ex);
                    });
                } catch {
                    LogFileController.LogException(ex);
                }
            }
        }
    }
}
