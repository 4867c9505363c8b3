/*
 * Hosts a multi-page wizard that takes a request from sign-in through sending and acts as the view
 * for RequestWizardFormPresenter. The constructor links each page control's IsValid event to that
 * page's AllowNext flag, creates an extra preview button, and finally builds the presenter around
 * this view and the controller. Page changes follow the Pages order set in InitializeComponent.
 * Before a page is entered the form raises the matching Load event and then validates that page's
 * control. Next clicks raise JoinService, BuildRequest or SendRequest depending on the page being
 * left. SetWizard decides which pages are visible, and PreventNext and PreventPrev each block a
 * single navigation and then reset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Solmeren.Core.UI.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using CommonShared;
using CommonShared.Model.Request;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;
using Solmeren.OfficeMailbox.Forms.Presentation.Views;
using Solmeren.OfficeMailbox.Forms.Controls;
using Solmeren.Common.Interfeces;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;
using Solmeren.OfficeMailbox.Forms.Presentation;
using Solmeren.Common;
using Solmeren.OfficeMailbox.Forms.Properties;


namespace Solmeren.OfficeMailbox.Forms
{
    internal class RequestWizardForm : BaseForm, IRequestWizardFormView
    {
        /// <summary>
        /// Set by InitializeSkins(false) so that later non-forced calls do nothing; forced calls
        /// apply the skin again but leave this flag unchanged.
        /// </summary>
        private bool isSkinInitialized = false;
        /// <summary>
        /// Request file path given at construction. When it is set, Next on the welcome page can
        /// copy the file and jump straight to the package page, and entering the summary page
        /// blocks the next page change.
        /// </summary>
        private string ArgFile = null;

        /// <summary>
        /// Guards OnLoad so that base loading and the SetValues event run only on the first call.
        /// </summary>
        private bool isInitialized;
        /// <summary>
        /// Signature used by SetValue to re-invoke itself on the thread that owns the page.
        /// </summary>
        private delegate void HandleSetBoolDelgate(WizardPage destination, bool value);

        /// <summary>
        /// Stays null until SetWizard runs. While it is null, entering the request type page loads
        /// and validates that page; once it is set, that branch is skipped.
        /// </summary>
        private WizardTypes? type;

        /// <summary>
        /// Builds the designer controls; both public constructors chain here before doing their own
        /// wiring.
        /// </summary>
        private RequestWizardForm() {
            InitializeComponent();
        }

        /// <summary>
        /// Same as the three-argument constructor with no request file, so the ArgFile-specific
        /// branches never run.
        /// </summary>
        public RequestWizardForm(IOfficeMailboxController controller, WizardStyle style) : this(controller, style, null)
        {

        }

        public RequestWizardForm(IOfficeMailboxController controller, WizardStyle style, string argFile)
            : this()
        {
            var assemblyInformation = new AssemblyInformation();


            this.controller = controller;
            base.Icon = Solmeren.OfficeMailbox.Forms.Properties.Resources.favicon;
            this.Text = assemblyInformation.Product + " :: " + assemblyInformation.Copyright;
            base.MinimizeBox = false;
            base.MaximizeBox = false;
            base.FormBorderStyle = FormBorderStyle.FixedDialog;

            ArgFile = argFile;

            // Finish and Cancel close the form only when the controller reports IsApplication;
            // otherwise this form attaches no handlers to those buttons.
            if (controller.IsApplication)
            {
                wizardControl.FinishClick += new CancelEventHandler(wizardControl_FinishClick);
                wizardControl.CancelClick += new CancelEventHandler(wizardControl_CancelClick);
            };
          
            // Starts with the image that SelectedPageChanging also uses for the welcome page.
            wizardControl.SetNavigationPanelImage(Solmeren.OfficeMailbox.Forms.Properties.Resources.WizardAuthorization);


            // Each IsValid event sets AllowNext on the page that holds the control. The summary
            // control is the exception and goes through SetValue, which marshals to the UI thread.
            RequestInfoControl.IsValid += new EventHandler<Solmeren.Common.Interfeces.EventArgs<bool>>(RequestInfoControl_IsValid);
            RequestTypeControl.IsValid += new EventHandler<Solmeren.Common.Interfeces.EventArgs<bool>>(RequestTypeControlView_IsValid);
            RequestContentControl.IsValid += new EventHandler<Solmeren.Common.Interfeces.EventArgs<bool>>(RequestContentControl_IsValid);
            RequestSummaryControl.IsValid += new EventHandler<Solmeren.Common.Interfeces.EventArgs<bool>>(RequestSummaryControl_IsValid);
            SelectArchivalPackageControl.IsValid += new EventHandler<Solmeren.Common.Interfeces.EventArgs<bool>>(SelectArchivalPackageControl_IsValid);


            // Shows a progress message when the summary control reports that signing has started.
            RequestSummaryControl.SignRequest += new EventHandler<EventArgs>(RequestSummaryControl_SignRequest);




           // Extra button added to the completion page at run time; clicking it opens the request
           // preview through btn_Click.
           var buttonShowRequest = new SimpleButton() { Text = "Pokaż wniosek", Image = Solmeren.OfficeMailbox.Forms.Properties.Resources.podglad16, Location = new Point(15, 45), Name = "btnShowRequest", Size = new Size(111, 23) };

           buttonShowRequest.Click += new EventHandler(btn_Click);

           wizardCompletionPage.Controls.Add(buttonShowRequest);

           // The presenter is created after all event wiring, so the view it receives already has
           // its controls hooked up.
           presenter = new RequestWizardFormPresenter(this, controller);
        }

      
        /// <summary>
        /// Works only when the summary view is the concrete RequestSummaryControl; with any other
        /// implementation the cast yields null and the click does nothing.
        /// </summary>
        void btn_Click(object sender, EventArgs e)
        {
            var control = RequestSummaryControl as RequestSummaryControl;

            if (control != null)
                control.ShowRequestView(false);
        }

        /// <summary>
        /// Forwards requestInfoControl's SaveSenderSettings to this form's event, but only if
        /// something is already subscribed to SaveSenderSettings at the time of the call.
        /// </summary>
        public void OnSaveSenderSettings() {
            if (SaveSenderSettings.IsNotNull()) {
                requestInfoControl.SaveSenderSettings += new SaveSenderSettingsHandler(requestInfoControl_SaveSenderSettings);
            }
        }

       
        private readonly IOfficeMailboxController controller;
        private RequestWizardFormPresenter presenter;

        internal IMasterPresenter Presenter
        {
            get { return presenter; }
        }

        /// <summary>
        /// Compares the active skin name case-insensitively, so "Office 2013 Dark Gray" matches
        /// "office 2013 dark gray". Returns false when no skin name is active.
        /// </summary>
        private bool HasSkin(string skinName){
            if (!string.IsNullOrEmpty(LookAndFeel.ActiveSkinName)){
                string lower = LookAndFeel.ActiveSkinName.ToLower();
                return (skinName.ToLower() == lower);
            }
            return false;
        }

        /// <summary>
        /// Write-only; it sets the completion page text and is used by SendCompleted in WizardPage
        /// style.
        /// </summary>
        public string FinishText
        {
            set { wizardCompletionPage.FinishText = value; }
        }

        /// <summary>
        /// One-shot flag: SelectedPageChanging cancels the next page change of any direction and
        /// then clears the flag.
        /// </summary>
        public bool PreventNext { get; set; }

        /// <summary>
        /// One-shot flag: PrevClick marks the next Back click as handled and then clears the flag.
        /// </summary>
        public bool PreventPrev { get; set; }

        /// <summary>
        /// Storing the type also turns off request type page loading in SelectedPageChanging. The
        /// annotations page is hidden first and shown again only for LegalSupervision. Sign swaps
        /// the info and content pages for the package file page. A type not listed here changes
        /// nothing apart from hiding the annotations page.
        /// </summary>
        public void SetWizard(WizardTypes type)
        {
            this.type = type;
            wizardPageUserAdnotations.Visible = false;
        
            switch (type)
            {
                case WizardTypes.Zipx:
                case WizardTypes.NonZipx:
                case WizardTypes.Withdraw:
                    wizardSelectArchivalPackageFilePage.Visible = false;
                    wizardRequestInfoPage.Visible = wizardRequestContentPage.Visible = true;
                    break;
                case WizardTypes.RioOpinion:
                     
                     // For this type only, the content page heading is renamed; the designer title
                     // remains for the other types.
                     wizardRequestContentPage.Text = "Dokumenty dodane do wniosku";
                    wizardSelectArchivalPackageFilePage.Visible = false;
                    wizardRequestInfoPage.Visible = wizardRequestContentPage.Visible = true;
                    break;
                case WizardTypes.LegalSupervision:
                    wizardSelectArchivalPackageFilePage.Visible = false;
                    wizardRequestInfoPage.Visible = wizardRequestContentPage.Visible = true;
                    wizardPageUserAdnotations.Visible = true;
                    break;
                case WizardTypes.Sign:
                     
                     wizardRequestInfoPage.Visible =  wizardRequestContentPage.Visible = false;
                    wizardSelectArchivalPackageFilePage.Visible = true;
                    break;
            }
        }
        
        /// <summary>
        /// Returns true only when the user picks Yes; No or closing the dialog gives false.
        /// </summary>
        public bool ShowConfirmMessage(string message)
        {
            return BetterDialog.ShowDialog(message
                                             , MessageBoxButtons.YesNo
                                             , MessageBoxIcon.Question) == DialogResult.Yes;         
        }

        /// <summary>
        /// When called from a non-UI thread, it re-enters itself through Invoke with the same
        /// arguments and returns. The AllowNext assignment then happens only on the owning thread.
        /// </summary>
        private void SetValue(WizardPage destination, bool value)
        {
            if (destination.InvokeRequired)
            {
                destination.Invoke(new HandleSetBoolDelgate(SetValue), new object[] { destination, value });
                return;
            }
            destination.AllowNext = value;    
        }

        /// <summary>
        /// Returns the typed password on OK and an empty string otherwise, so the caller cannot
        /// tell a cancel from an empty entry.
        /// </summary>
        public string ShowConfirmPasswordForm(string userName)
        {
            string password = string.Empty;
            DialogResult message = SolmerenMessageBox.InputBox("Logowanie do Urzędowej Poczty Elektronicznej", string.Format("Wprowadź hasło użytkownika '{0}'", userName), ref password, true, new string[0]);
            if (message == DialogResult.OK)
                 return password;
            
             return string.Empty;
        }

        /// <summary>
        /// These properties expose the designer controls through view interfaces for the presenter
        /// and for the constructor's event wiring.
        /// </summary>
        public IRequestContentControlView RequestContentControl
        {
            get { return requestContentControl; }
        }

        public IRequestInfoControlView RequestInfoControl
        {
            get { return requestInfoControl; }
        }

        public IRequestTypeControlView RequestTypeControl
        {
            get { return requestTypeControl; }
        }

        public ISelectArchivePackageFileControlView SelectArchivalPackageControl
        {
            get { return selectArchivePackageFileControl; }
        }

        public IRequestSummaryControlView RequestSummaryControl
        {
            get { return requestSummaryControl; }
        }


        /// <summary>
        /// Allows Next on the package file page only while its control reports a valid selection.
        /// </summary>
        void SelectArchivalPackageControl_IsValid(object sender, Solmeren.Common.Interfeces.EventArgs<bool> e)
        {
            wizardSelectArchivalPackageFilePage.AllowNext = e.Entity;
        }

        private void RequestSummaryControl_SignRequest(object sender, EventArgs e)
        {
            OnAsyncProcessProgressChanged("Trwa podpisywanie wniosku...");
        }

        /// <summary>
        /// Non-forced variant: applies the skin only on the first call.
        /// </summary>
        public void InitializeSkins()
        {
            InitializeSkins(false);
        }
 
        /// <summary>
        /// Enables form skins, registers the bonus skins, falls back to a default style when
        /// SkinStyle is empty, and applies the result to UserLookAndFeel.Default, which affects the
        /// whole application.
        /// </summary>
        public void InitializeSkins(bool forceInitialize)
        {
            if (!isSkinInitialized || forceInitialize)
            {
                SkinManager.EnableFormSkins();
                BonusSkins.Register();

                if (string.IsNullOrEmpty(SkinStyle))
                {
                    SkinStyle = "Office 2013 Dark Gray";
                }
             
                UserLookAndFeel.Default.SetSkinStyle(SkinStyle);

                if (!forceInitialize){
                  isSkinInitialized = true;
                }
            }
        }

        void RequestInfoControl_IsValid(object sender, Solmeren.Common.Interfeces.EventArgs<bool> e) {
            wizardRequestInfoPage.AllowNext = e.Entity;
        }

        void RequestTypeControlView_IsValid(object sender, Solmeren.Common.Interfeces.EventArgs<bool> e)
        {
            wizardRequestTypePage.AllowNext = e.Entity;
        }

        void RequestContentControl_IsValid(object sender, Solmeren.Common.Interfeces.EventArgs<bool> e)
        {
            wizardRequestContentPage.AllowNext = e.Entity;
        }

        /// <summary>
        /// Unlike the other IsValid handlers, this one goes through SetValue, so it can be raised
        /// from a worker thread.
        /// </summary>
        void RequestSummaryControl_IsValid(object sender, Solmeren.Common.Interfeces.EventArgs<bool> e)
        {
            SetValue(wizardRequestSummaryPage, e.Entity);
        }

        /// <summary>
        /// Skin name applied by InitializeSkins; if empty, it is replaced with the default name on
        /// the first apply.
        /// </summary>
        internal string SkinStyle { get; set; }

        /// <summary>
        /// The Load events are raised in SelectedPageChanging just before their page is shown and
        /// before the page's control is validated.
        /// </summary>
        public event EventHandler<EventArgs> LoadRequestInfoPage;

        public event EventHandler<EventArgs> LoadRequestTypePage;

        public event EventHandler<EventArgs> LoadRequestContentPage;

        public event EventHandler<EventArgs> LoadRequestSummaryPage;
        public event EventHandler<EventArgs> LoadSelectArchivalPackagePage;

        /// <summary>
        /// Raised by FireBuildRquestEventAsync, either when leaving the content page or when
        /// leaving the annotations page.
        /// </summary>
        public event EventHandler<EventArgs> BuildRequest;

        public event EventHandler<EventArgs> SendRequest;

        /// <summary>
        /// Raised when Next is clicked on the welcome page, with or without a request file.
        /// </summary>
        public event EventHandler<EventArgs> JoinService;

        public event EventHandler<EventArgs> SetValues;

        /// <summary>
        /// Raised when Back is clicked on the summary page.
        /// </summary>
        public event EventHandler<EventArgs> RemoveSignature;

        public event SaveSenderSettingsHandler SaveSenderSettings;


        private void AddLabelControl(string text,Control parent)
        {
           AddLabelControl(text, parent, DockStyle.Fill);
        }

        /// <summary>
        /// Adds a wrapping, top-aligned label that accepts HTML markup. It is used in styles other
        /// than WizardPage, where the page text properties are not used.
        /// </summary>
        private void AddLabelControl(string text, Control parent, DockStyle dock)
        {
            var control = new LabelControl()
                              {
                                  Text = text,
                                  AutoSizeMode = LabelAutoSizeMode.VerticalWithWrap,
                                  Dock = dock,
                                  Location = new Point(0,0)
                              };
            control.AllowHtmlString = true;
            control.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            control.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            parent.Controls.Add(control);
        }

        /// <summary>
        /// In WizardPage style the text goes to the completion page's FinishText. Otherwise it
        /// becomes a label on the last entry of Pages, which in the designer order is the
        /// completion page.
        /// </summary>
        public void SendCompleted(string finishText)
        {
               if(wizardControl.WizardStyle == WizardStyle.WizardPage)
                  FinishText = finishText;
               else
                   AddLabelControl(finishText, wizardControl.Pages[wizardControl.Pages.Count-1]);
        }

        /// <summary>
        /// Outside WizardPage style, two labels are added to the first page: a bottom-docked hint
        /// and the given text filling the rest.
        /// </summary>
        public void SetIntroductionText(string text)
        {
            if (wizardControl.WizardStyle == WizardStyle.WizardPage)
                wizardWelcomePage.IntroductionText = text;
            else
            {
                AddLabelControl("Aby zalogować się do Urzędowej Poczty Elektronicznej, wybierz przycisk 'Dalej'.",
                               wizardControl.Pages[0], DockStyle.Bottom);
                AddLabelControl(text,
                                wizardControl.Pages[0]);
      
            }
        }

        /// <summary>
        /// Finds the selected page's index and selects the first visible page after it; if there is
        /// none, the selection stays. Example: in Sign mode from the type page (index 1), pages 2–4
        /// are hidden, so index 5, the package file page, is selected.
        /// </summary>
        public void GoToNext() {

            var isPilotProgram = RequestTypeControl.IsInPilotProgram();

            for (int i = 0; i < wizardControl.Pages.Count; i++){
                if (wizardControl.Pages[i] == wizardControl.SelectedPage){
                    for (int j = i+1; j < wizardControl.Pages.Count; j++){
                        if (wizardControl.Pages[j].Visible){
                            wizardControl.SelectedPage = wizardControl.Pages[j];
                            break;
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Attached only by OnSaveSenderSettings, after it has checked that the event has
        /// subscribers.
        /// </summary>
        void requestInfoControl_SaveSenderSettings(string firstName, string surName, string function) {
            SaveSenderSettings(firstName, surName, function);
        }

        /// <summary>
        /// On later calls base.OnLoad is skipped as well, so a repeated load does nothing.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (!isInitialized)
            {
                base.OnLoad(e);
                if (SetValues != null)
                {
                    SetValues(this, EventArgs.Empty);
                }
                isInitialized = true;
            }
        }

        /// <summary>
        /// Runs on every activation and resets the size each time: 1200×900 when DpiScaling() is
        /// true, otherwise 1041×610.
        /// </summary>
        private void RequestWizardForm_Activated(object sender, EventArgs e) {
            base.OnLoad(e);
            Application.DoEvents();

            if (DpiScaling())
            {
                this.Size = new Size(1200, 900);
            }
            else
            {
                this.Size = new Size(1041,610);

                
            }
        }

        /// <summary>
        /// e.Page is the target page. A pending PreventNext cancels the change before any loading
        /// happens. Otherwise the branch for the target sets the side image, raises its Load event
        /// and calls Validate on its control. Entering the summary page with a request file arms
        /// PreventNext, so the following page change is cancelled once.
        /// </summary>
        private void wizardControl_SelectedPageChanging(object sender, WizardPageChangingEventArgs e) {

            if (PreventNext){
                e.Cancel = true;
                PreventNext = false;
            }
            else if (e.Page == wizardWelcomePage)
            {
                wizardControl.SetNavigationPanelImage(Solmeren.OfficeMailbox.Forms.Properties.Resources.WizardAuthorization);
            }
            else if (e.Page == wizardRequestInfoPage){
                wizardControl.SetNavigationPanelImage(Solmeren.OfficeMailbox.Forms.Properties.Resources.WizardSenderData);
                OnAsyncProcessProgressChanged("Trwa przygotowanie formularza...");
                if (LoadRequestInfoPage != null){
                    LoadRequestInfoPage(this, EventArgs.Empty);
                }

                requestInfoControl.Validate();
            }
            else if (e.Page == wizardRequestTypePage && !type.HasValue){
                wizardControl.SetNavigationPanelImage(Solmeren.OfficeMailbox.Forms.Properties.Resources.WizardChooseRequestType);
                if (LoadRequestTypePage != null){
                    LoadRequestTypePage(this, EventArgs.Empty);
                }
                requestTypeControl.Validate();
            }
            else if (e.Page == wizardSelectArchivalPackageFilePage){
                wizardControl.SetNavigationPanelImage(Solmeren.OfficeMailbox.Forms.Properties.Resources.WizardChooseRequestType);

                if (LoadSelectArchivalPackagePage != null)
                {
                    LoadSelectArchivalPackagePage(this, EventArgs.Empty);
                }

                selectArchivePackageFileControl.Validate();
            }
            else if (e.Page == this.wizardRequestContentPage){
                initalizeWizardRequestContentPage();
            }
            else if (e.Page == wizardRequestSummaryPage){

                wizardControl.SetNavigationPanelImage(Solmeren.OfficeMailbox.Forms.Properties.Resources.WizardRequestSavingAndSigning);

                if (LoadRequestSummaryPage != null){
                    LoadRequestSummaryPage(this, EventArgs.Empty);
                }
                requestSummaryControl.Validate();

                if (ArgFile != null)
                {
                    PreventNext = true;
                }
            }
            else if (e.Page == this.wizardCompletionPage)
            {
                wizardControl.SetNavigationPanelImage(Solmeren.OfficeMailbox.Forms.Properties.Resources.WizardFinish);
            }
        }

        /// <summary>
        /// Same load sequence as the other pages: set the image, raise LoadRequestContentPage, then
        /// validate the content control.
        /// </summary>
        private void initalizeWizardRequestContentPage()
        {
            wizardControl.SetNavigationPanelImage(Solmeren.OfficeMailbox.Forms.Properties.Resources.WizardAddingLegalActs);
            if (this.LoadRequestContentPage != null)
            {
                this.LoadRequestContentPage(this, EventArgs.Empty);
            }
            this.requestContentControl.Validate();
        }

        /// <summary>
        /// e.Page is the page being left. The request is built when leaving the content page only
        /// if the annotations page is hidden; otherwise it is built when leaving the annotations
        /// page. Leaving the summary page raises SendRequest, and leaving the welcome page raises
        /// JoinService.
        /// </summary>
        private void wizardControl_NextClick(object sender, WizardCommandButtonClickEventArgs e) {

            if (e.Page == this.wizardRequestContentPage)
            {
                if (ShouldBuildRequestInThisStep())
                {
                    FireBuildRquestEventAsync();
                }
            }
            if (e.Page == this.wizardPageUserAdnotations)
            {
                FireBuildRquestEventAsync();
            }
            else if (e.Page == this.wizardRequestSummaryPage){

                OnAsyncProcessProgressChanged("Trwa wysyłanie wniosku...");
                wizardControl.SetNavigationPanelImage(Solmeren.OfficeMailbox.Forms.Properties.Resources.WizardSendingRequest);
                if (SendRequest != null){
                    SendRequest(this, EventArgs.Empty);
                }

               
            }
            else if (e.Page == wizardWelcomePage){

                // With an existing request file, after joining, the file overwrites the
                // presenter's package file. The control shows the original path, the file info is
                // refreshed so it reflects the copied file, and the wizard jumps straight to the
                // package page.
                if (ArgFile != null && File.Exists(ArgFile))
                {
                    OnAsyncProcessProgressChanged("Trwa łączenie z Urzędową Pocztą Elektroniczną...");
                    if (JoinService != null)
                    {
                        JoinService(this, EventArgs.Empty);
                    }

                    // If joining did not succeed, no file is copied and the page stays as the
                    // wizard's default navigation leaves it.
                    if (presenter.IsJoin)
                    {
                        var filePath = presenter.ArchivePackageFileInfo.FullName;
                        File.Copy(ArgFile, filePath, true);

                        selectArchivePackageFileControl.FilePath = ArgFile;
                        presenter.ArchivePackageFileInfo.Refresh();
                        PreventNext = false;
                        wizardControl.SelectedPage = wizardSelectArchivalPackageFilePage;
                    }
                }
                else
                {
                    OnAsyncProcessProgressChanged("Trwa łączenie z Urzędową Pocztą Elektroniczną...");
                    if (JoinService != null)
                    {
                        JoinService(this, EventArgs.Empty);
                    }
                }
            }
        }

        private WizardPage wizardPageUserAdnotations;
        private RequestUserAdnotationControl requestUserAdnotationControl1;

        /// <summary>
        /// True when the annotations page is hidden, which SetWizard arranges for every type except
        /// LegalSupervision.
        /// </summary>
        private bool ShouldBuildRequestInThisStep()
        {
            return false == wizardPageUserAdnotations.Visible;
        }

        /// <summary>
        /// Shows the progress message and then raises BuildRequest directly on the calling thread.
        /// </summary>
        private void FireBuildRquestEventAsync()
        {
            OnAsyncProcessProgressChanged("Trwa przygotowanie pliku wniosku...");

            if (BuildRequest != null)
            {
                BuildRequest(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Leaving the summary page raises RemoveSignature before the PreventPrev check, so the
        /// signature removal happens even when that Back click is then blocked.
        /// </summary>
        private void wizardControl_PrevClick(object sender, WizardCommandButtonClickEventArgs e) {
            if (e.Page == wizardRequestSummaryPage){
                if (RemoveSignature != null){
                    RemoveSignature(this, EventArgs.Empty);
                }
            }

            if (PreventPrev)
            {
                e.Handled = PreventPrev;
                PreventPrev = false;
            }
        }

        private void wizardControl_FinishClick(object sender, CancelEventArgs e) {
            Close();
        }

        private void wizardControl_CancelClick(object sender, CancelEventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Asks for confirmation on any page except the completion page, and answering No cancels
        /// the close. Closing from the completion page does not ask.
        /// </summary>
        private void RequestWizardForm_FormClosing(object sender, FormClosingEventArgs e)
        {
           

            if (wizardControl.SelectedPage != wizardCompletionPage){
                DialogResult result = BetterDialog.ShowDialog("Czy chcesz wyjść z kreatora?", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                if (result == DialogResult.No){
                    e.Cancel = true;
                }
            }
        }

        private NavigationWizard wizardControl;
        private WelcomeWizardPage wizardWelcomePage;
        private WizardPage wizardRequestTypePage;
        private CompletionWizardPage wizardCompletionPage;
        private WizardPage wizardRequestInfoPage;
        private WizardPage wizardRequestContentPage;
        private WizardPage wizardRequestSummaryPage;
        private WizardPage wizardSelectArchivalPackageFilePage;
        private Solmeren.OfficeMailbox.Forms.Controls.RequestInfoControl requestInfoControl;
        private Solmeren.OfficeMailbox.Forms.Controls.RequestTypeControl requestTypeControl;
        private Solmeren.OfficeMailbox.Forms.Controls.RequestSummaryControl requestSummaryControl;
        private Solmeren.OfficeMailbox.Forms.Controls.RequestContentControl requestContentControl;
        private SelectArchivePackageFileControl selectArchivePackageFileControl;

        private IContainer components = null;

        /// <summary>
        /// Releases the designer container, if one was created, before the base class disposes the
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Pages order (welcome, type, info, content, annotations, package file, summary,
        /// completion) sets the navigation order that GoToNext and SendCompleted rely on, not the
        /// Controls.Add order. Each page control copies the wizard's Navigation style except the
        /// annotations control, which is set to WizardPage.
        /// </summary>
        private void InitializeComponent()
        {
            this.wizardControl = new NavigationWizard();
            this.wizardWelcomePage = new WelcomeWizardPage();
            this.wizardRequestTypePage = new WizardPage();
            this.requestTypeControl = new Solmeren.OfficeMailbox.Forms.Controls.RequestTypeControl();
            this.wizardCompletionPage = new CompletionWizardPage();
            this.wizardRequestInfoPage = new WizardPage();
            this.requestInfoControl = new Solmeren.OfficeMailbox.Forms.Controls.RequestInfoControl();
            this.wizardRequestContentPage = new WizardPage();
            this.requestContentControl = new Solmeren.OfficeMailbox.Forms.Controls.RequestContentControl();
            this.wizardRequestSummaryPage = new WizardPage();
            this.requestSummaryControl = new Solmeren.OfficeMailbox.Forms.Controls.RequestSummaryControl();
            this.wizardSelectArchivalPackageFilePage = new WizardPage();
            this.selectArchivePackageFileControl = new SelectArchivePackageFileControl();
            this.wizardPageUserAdnotations = new WizardPage();
            this.requestUserAdnotationControl1 = new RequestUserAdnotationControl();
            ((ISupportInitialize)(this.wizardControl)).BeginInit();
            this.wizardControl.SuspendLayout();
            this.wizardRequestTypePage.SuspendLayout();
            this.wizardRequestInfoPage.SuspendLayout();
            this.wizardRequestContentPage.SuspendLayout();
            this.wizardRequestSummaryPage.SuspendLayout();
            this.wizardSelectArchivalPackageFilePage.SuspendLayout();
            this.wizardPageUserAdnotations.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl
            // 
            this.wizardControl.CancelText = "&Przerwij";
            this.wizardControl.Controls.Add(this.wizardWelcomePage);
            this.wizardControl.Controls.Add(this.wizardRequestTypePage);
            this.wizardControl.Controls.Add(this.wizardCompletionPage);
            this.wizardControl.Controls.Add(this.wizardRequestInfoPage);
            this.wizardControl.Controls.Add(this.wizardRequestContentPage);
            this.wizardControl.Controls.Add(this.wizardRequestSummaryPage);
            this.wizardControl.Controls.Add(this.wizardSelectArchivalPackageFilePage);
            this.wizardControl.Controls.Add(this.wizardPageUserAdnotations);
            this.wizardControl.Dock = DockStyle.Fill;
            this.wizardControl.FinishText = "&Zakończ";
            this.wizardControl.Location = new Point(0, 0);
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.NavigationPanelBackColor = Color.White;
            this.wizardControl.NavigationPanelWidth = 187;
            this.wizardControl.NextText = "&Dalej >";
            this.wizardControl.Pages.AddRange(new BaseWizardPage[] {
                this.wizardWelcomePage,
                this.wizardRequestTypePage,
                this.wizardRequestInfoPage,
                this.wizardRequestContentPage,
                this.wizardPageUserAdnotations,
                this.wizardSelectArchivalPackageFilePage,
                this.wizardRequestSummaryPage,
                this.wizardCompletionPage});
            this.wizardControl.PreviousButtonCausesValidation = true;
            this.wizardControl.PreviousText = "< &Wróć";
            this.wizardControl.Size = new Size(1097, 581);
            this.wizardControl.Text = "Kreator wniosków";
            this.wizardControl.WizardStyle = WizardStyle.Navigation;
            this.wizardControl.SelectedPageChanging += new WizardPageChangingEventHandler(this.wizardControl_SelectedPageChanging);
            this.wizardControl.NextClick += new WizardCommandButtonClickEventHandler(this.wizardControl_NextClick);
            this.wizardControl.PrevClick += new WizardCommandButtonClickEventHandler(this.wizardControl_PrevClick);
            // 
            // wizardWelcomePage
            // 
            this.wizardWelcomePage.Name = "wizardWelcomePage";
            this.wizardWelcomePage.ProceedText = "Aby zalogować się do Urzędowej Poczty Elektronicznej, wybierz przycisk 'Dalej'.";
            this.wizardWelcomePage.Size = new Size(850, 413);
            this.wizardWelcomePage.Text = "Autoryzacja";
            // 
            // wizardRequestTypePage
            // 
            this.wizardRequestTypePage.Controls.Add(this.requestTypeControl);
            this.wizardRequestTypePage.DescriptionText = "Tworzenie lub otwarcie wcześniej zapisanego wniosku.";
            this.wizardRequestTypePage.Name = "wizardRequestTypePage";
            this.wizardRequestTypePage.Size = new Size(850, 413);
            this.wizardRequestTypePage.Text = "Wybór rodzaju wniosku";
            // 
            // requestTypeControl
            // 
            this.requestTypeControl.Appearance.BackColor = Color.White;
            this.requestTypeControl.Appearance.Options.UseBackColor = true;
            this.requestTypeControl.Dock = DockStyle.Fill;
            this.requestTypeControl.IsPilotProgramEnabled = false;
            this.requestTypeControl.Location = new Point(0, 0);
            this.requestTypeControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.requestTypeControl.Name = "requestTypeControl";
            this.requestTypeControl.Size = new Size(850, 413);
            this.requestTypeControl.TabIndex = 0;
            this.requestTypeControl.WizardStyle = this.wizardControl.WizardStyle;
            // 
            // wizardCompletionPage
            // 
            this.wizardCompletionPage.AllowBack = false;
            this.wizardCompletionPage.AllowCancel = false;
            this.wizardCompletionPage.Name = "wizardCompletionPage";
            this.wizardCompletionPage.ProceedText = "Aby zakończyć działanie kreatora, wybierz przycisk 'Zakończ'.";
            this.wizardCompletionPage.Size = new Size(850, 413);
            this.wizardCompletionPage.Text = "Wniosek został przekazany";
            // 
            // wizardRequestInfoPage
            // 
            this.wizardRequestInfoPage.Controls.Add(this.requestInfoControl);
            this.wizardRequestInfoPage.DescriptionText = "Dane opisujące wnioskodawcę.";
            this.wizardRequestInfoPage.Name = "wizardRequestInfoPage";
            this.wizardRequestInfoPage.Size = new Size(850, 413);
            this.wizardRequestInfoPage.Text = "Dane podstawowe";
            // 
            // requestInfoControl
            // 
            this.requestInfoControl.Appearance.BackColor = Color.White;
            this.requestInfoControl.Appearance.Options.UseBackColor = true;
            this.requestInfoControl.Date = new DateTime(0L);
            this.requestInfoControl.Dock = DockStyle.Fill;
            this.requestInfoControl.FirstName = "";
            this.requestInfoControl.LastName = "";
            this.requestInfoControl.Location = new Point(0, 0);
            this.requestInfoControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.requestInfoControl.Name = "requestInfoControl";
            this.requestInfoControl.Number = "";
            this.requestInfoControl.Position = "";
            this.requestInfoControl.Size = new Size(850, 413);
            this.requestInfoControl.TabIndex = 0;
            this.requestInfoControl.WizardStyle = this.wizardControl.WizardStyle;
            // 
            // wizardRequestContentPage
            // 
            this.wizardRequestContentPage.Controls.Add(this.requestContentControl);
            this.wizardRequestContentPage.DescriptionText = "Gromadzenie informacji dotyczących zawartości wniosku.";
            this.wizardRequestContentPage.Name = "wizardRequestContentPage";
            this.wizardRequestContentPage.Size = new Size(850, 413);
            this.wizardRequestContentPage.Text = "Akty dodane do wniosku";
            // 
            // requestContentControl
            // 
            this.requestContentControl.Appearance.BackColor = Color.White;
            this.requestContentControl.Appearance.Options.UseBackColor = true;
            this.requestContentControl.Dock = DockStyle.Fill;
            this.requestContentControl.Location = new Point(0, 0);
            this.requestContentControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.requestContentControl.Name = "requestContentControl";
            this.requestContentControl.Size = new Size(850, 413);
            this.requestContentControl.TabIndex = 0;
            this.requestContentControl.WizardStyle = this.wizardControl.WizardStyle;
            // 
            // wizardRequestSummaryPage
            // 
            this.wizardRequestSummaryPage.AllowBack = false;
            this.wizardRequestSummaryPage.Controls.Add(this.requestSummaryControl);
            this.wizardRequestSummaryPage.DescriptionText = "Zebrane dane dotyczce wniosku przed podpisaniem.";
            this.wizardRequestSummaryPage.Name = "wizardRequestSummaryPage";
            this.wizardRequestSummaryPage.Size = new Size(850, 413);
            this.wizardRequestSummaryPage.Text = "Przygotowanie do wysłania";
            // 
            // requestSummaryControl
            // 
            this.requestSummaryControl.Appearance.BackColor = Color.White;
            this.requestSummaryControl.Appearance.Options.UseBackColor = true;
            this.requestSummaryControl.Dock = DockStyle.Fill;
            this.requestSummaryControl.Location = new Point(0, 0);
            this.requestSummaryControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.requestSummaryControl.Name = "requestSummaryControl";
            this.requestSummaryControl.Size = new Size(850, 413);
            this.requestSummaryControl.TabIndex = 0;
            this.requestSummaryControl.WizardStyle = this.wizardControl.WizardStyle;
            // 
            // wizardSelectArchivalPackageFilePage
            // 
            this.wizardSelectArchivalPackageFilePage.Controls.Add(this.selectArchivePackageFileControl);
            this.wizardSelectArchivalPackageFilePage.DescriptionText = "Wskaż plik wniosku do wysłania za pośrednictwem Urzędowej Poczty Elektronicznej.";
            this.wizardSelectArchivalPackageFilePage.Name = "wizardSelectArchivalPackageFilePage";
            this.wizardSelectArchivalPackageFilePage.Size = new Size(850, 413);
            this.wizardSelectArchivalPackageFilePage.Text = "Wskazanie pliku wniosku";
            // 
            // selectArchivePackageFileControl
            // 
            this.selectArchivePackageFileControl.Appearance.BackColor = Color.White;
            this.selectArchivePackageFileControl.Appearance.Options.UseBackColor = true;
            this.selectArchivePackageFileControl.Dock = DockStyle.Fill;
            this.selectArchivePackageFileControl.FilePath = "";
            this.selectArchivePackageFileControl.Location = new Point(0, 0);
            this.selectArchivePackageFileControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.selectArchivePackageFileControl.Name = "selectArchivePackageFileControl";
            this.selectArchivePackageFileControl.Size = new Size(850, 413);
            this.selectArchivePackageFileControl.TabIndex = 0;
            this.selectArchivePackageFileControl.WizardStyle = this.wizardControl.WizardStyle;
            // 
            // wizardPageUserAdnotations
            // 
            this.wizardPageUserAdnotations.Controls.Add(this.requestUserAdnotationControl1);
            this.wizardPageUserAdnotations.Name = "wizardPageUserAdnotations";
            this.wizardPageUserAdnotations.Size = new Size(850, 413);
            this.wizardPageUserAdnotations.Text = "Dodatkowe informacje";
            // 
            // requestUserAdnotationControl1
            // 
            this.requestUserAdnotationControl1.Dock = DockStyle.Fill;
            this.requestUserAdnotationControl1.Location = new Point(0, 0);
            this.requestUserAdnotationControl1.Name = "requestUserAdnotationControl1";
            this.requestUserAdnotationControl1.Size = new Size(850, 413);
            this.requestUserAdnotationControl1.TabIndex = 0;
            this.requestUserAdnotationControl1.UserAddnotation = "";
            this.requestUserAdnotationControl1.WizardStyle = WizardStyle.WizardPage;
            // 
            // RequestWizardForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1097, 581);
            this.Controls.Add(this.wizardControl);
            this.Name = "RequestWizardForm";
            this.Text = "Urzędowa Poczta Elektroniczna";
            this.Activated += new EventHandler(this.RequestWizardForm_Activated);
            this.FormClosing += new FormClosingEventHandler(this.RequestWizardForm_FormClosing);
            ((ISupportInitialize)(this.wizardControl)).EndInit();
            this.wizardControl.ResumeLayout(false);
            this.wizardRequestTypePage.ResumeLayout(false);
            this.wizardRequestInfoPage.ResumeLayout(false);
            this.wizardRequestContentPage.ResumeLayout(false);
            this.wizardRequestSummaryPage.ResumeLayout(false);
            this.wizardSelectArchivalPackageFilePage.ResumeLayout(false);
            this.wizardPageUserAdnotations.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
