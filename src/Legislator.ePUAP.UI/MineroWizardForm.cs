/*
 * Runs a step-by-step wizard for filling in, packaging, signing and sending a request, moving
 * between hidden tab pages: the form list, request data, save-and-sign and finish. A request
 * either starts from a form type picked in formsListControl or comes from an existing zip package,
 * whose Wniosek.xml is read into RequestXml; formControl holds the entered data and builds the
 * packages and PDFs. On the save-and-sign step the request goes through the office mailbox
 * controller. In supervision-redirect mode the three ENADZ request types instead become an ePUAP
 * document that is previewed, signed through a callback and sent by a postbox service, and the
 * receipt PDF is shown on the finish tab. FileName, Modified and RequestXml together decide
 * whether an already signed package is reused or a new one is built. The controllers must be
 * supplied through LoadData or the file constructor before any step that uses them.
 */
using Solmeren.Common;
using Solmeren.Common.Attributes;
using Solmeren.Common.Cryptography;
using Solmeren.Common.Responses;
using Solmeren.ePUAP.Builders;
using Solmeren.ePUAP.Client.PostBox.Models;
using Solmeren.ePUAP.Models.Service;
using Solmeren.ePUAP.Services;
using Solmeren.OfficeMailbox.Common;
using Solmeren.OfficeMailbox.Model.RequestPdf.Model;
using Solmeren.OfficeMailbox.Pdf;
using Solmeren.OfficeMailbox.Upp;
using Solmeren.Security.Forms.X509;
using CommonShared;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Ionic.Zip;
using Legislator.Configuration.Controllers;
using Legislator.ePUAP.UI.Controllers;
using Legislator.ePUAP.UI.Controls;
using Legislator.ePUAP.UI.Forms;
using Legislator.Forms.Controllers;
using Legislator.Forms.Views.Message;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

namespace Legislator.ePUAP.UI
{
    using Solmeren.OfficeMailbox.Common;
    using Solmeren.OfficeMailbox.Model.RequestPdf.Model;
    using DevExpress.XtraPdfViewer;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using Legislator.ePUAP.UI.Controls;
    using System.Windows.Forms;

    internal partial class MineroWizardForm : RibbonForm
    {
        /// <summary>
        /// The request XML, either read from a package's Dokumenty/Wniosek/Wniosek.xml or built by
        /// formControl.GetXml. It stays null until a request is loaded or the data step is passed,
        /// and that null check gates signing, sending and refreshing the PDF.
        /// </summary>
        private XElement RequestXml;

        #region Properties

        /// <summary>
        /// Path of the package loaded by LoadRequest, assigned only when that file exists; for a
        /// new request it stays unset, so the FileExists checks elsewhere take the build-from-form
        /// branches.
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// Cleared after each load and set by formControl_Modified whenever the form reports a
        /// change. While it is false, a loaded package is copied or reused as it is instead of
        /// being rebuilt, and GenerateRequestPdf renders the stored XML instead of calling
        /// formControl.GetXml.
        /// </summary>
        public bool Modified { get; private set; }

        public RequestTypes RequestType { get; private set; }

        /// <summary>
        /// Derived from the request type through GetMineroRequestVariables, or taken back from
        /// formControl when a package file is loaded, and passed to formControl.LoadData with the
        /// request type.
        /// </summary>
        public BaseRequestTypes BaseRequestType { get; private set; }

        public IOfficeMailboxHelperControllerSingleton OfficeMailboxController { get; private set; }

        public IMessageBoxControllerSingleton MessageBoxController { get; private set; }

        public IEpuapControllerSingleton EpuapControllerSingleton { get; set; }

        /// <summary>
        /// When true, the three ENADZ request types take the ePUAP path (PrepareEpuap,
        /// SignAndSendToEpuap and the separate preview viewer) in place of the office mailbox path;
        /// every other request type keeps the normal flow.
        /// </summary>
        public bool IsSupervisonRedirect { get; set; }

        /// <summary>
        /// Recipient mailbox passed to the postbox SendRequest call in SignAndSendToEpuap.
        /// </summary>
        public string SupervisonCorrespondenceMailbox { get; set; }

        /// <summary>
        /// Response mailbox passed to SendRequest; when it is null or empty, SignAndSendToEpuap
        /// stops with a warning before building any package.
        /// </summary>
        public string SupervisonCorrespondenceResponseMailbox { get; set; }

        public string EpuapTempPath { get; set; }

        /// <summary>
        /// Second viewer created in code for the ePUAP document preview. PreviewEpuapIssue adds it
        /// to signScrollableControl on first use, and in redirect mode it is the viewer that is
        /// saved or printed for the ENADZ types.
        /// </summary>
        public PdfViewer PdfViewerPreview { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Opens on the form list with tab headers hidden, so the user can change steps only
        /// through the Prev and Next buttons. No controllers are set here, so the public LoadData
        /// must run before a form is picked or data is loaded.
        /// </summary>
        public MineroWizardForm()
        {
            this.InitializeComponent();
            this.Icon = Properties.Resources.favicon;
            this.tabs.SelectedTabPage = this.tabFormList;
            // With headers hidden the user cannot jump between tabs; ButtonNextClick and
            // ButtonPreviewClick decide every move.
            this.tabs.ShowTabHeader = DefaultBoolean.False;
            this.formsListControl.SelectedRequestType = default(RequestTypes);
            this.formControl.IsSupervisionRedirected = this.IsSupervisonRedirect;
            btnPrev.LargeGlyph = Properties.Resources.close_32x32;
            SetApperrance();
            SetContentSize(true);
            // The preview viewer is sized 1200 by 600 at a 50-pixel top offset and anchored on all
            // four sides, so once it is added in PreviewEpuapIssue it grows with its container.
            PdfViewerPreview = new PdfViewer();
            PdfViewerPreview.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            PdfViewerPreview.Location = new Point(0, 50);
            PdfViewerPreview.Name = "pdfViewerPreview";
            PdfViewerPreview.NavigationPaneInitialVisibility = PdfNavigationPaneVisibility.Hidden;
            PdfViewerPreview.ReadOnly = true;
            PdfViewerPreview.Size = new Size(1200, 600);
            PdfViewerPreview.TabIndex = 0;
            if (IsSupervisonRedirect)
            {
                this.btnSaveIssueArchive.Visible = true;
            }
            else
            {
                this.btnSaveIssueArchive.Visible = false;
            }
            //do usuniecia poziomego I pionowego scrollu w polu podgladu wniosku w trakcie edycji
            pdfViewer.HorizontalScroll.Visible = false;
            pdfViewer.VerticalScroll.Visible = false;
        }

        /// <summary>
        /// Opens an existing package file. The form starts on the finish tab, and LoadRequest moves
        /// it on to save-and-sign, or to the ePUAP preview, only when the file exists; for a
        /// missing file it stays on finish.
        /// </summary>
        public MineroWizardForm(string fileName, IMessageBoxControllerSingleton messageBoxController, IOfficeMailboxHelperControllerSingleton officeMailboxController, IEpuapControllerSingleton epuapControllerSingleton)
        {
            this.InitializeComponent();
            this.Icon = Properties.Resources.favicon;
            this.tabs.SelectedTabPage = this.tabFinish;
            this.tabs.ShowTabHeader = DefaultBoolean.False;
            this.EpuapControllerSingleton = epuapControllerSingleton;
            btnPrev.LargeGlyph = Properties.Resources.close_32x32;

            // The controllers are stored before LoadRequest because loading hands them to
            // formControl.LoadData.
            this.LoadData(messageBoxController, officeMailboxController, epuapControllerSingleton);
            this.LoadRequest(fileName);
            SetApperrance();
            SetContentSize(false);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Sets the request type and its derived base type, shares the controllers with the child
        /// controls and prepares formControl for that type. IsSupervisonRedirect must be set before
        /// this call, because its value is copied into formControl and, through the private
        /// overload, into formsListControl here.
        /// </summary>
        public void LoadData(RequestTypes requestType, IMessageBoxControllerSingleton messageBoxController, IOfficeMailboxHelperControllerSingleton officeMailboxController, IEpuapControllerSingleton epuapControllerSingleton, params string[] files)
        {
            RequestType = requestType;
            BaseRequestType = requestType.GetMineroRequestVariables().BaseType;
            LoadData(messageBoxController, officeMailboxController, epuapControllerSingleton);
            this.formControl.IsSupervisionRedirected = this.IsSupervisonRedirect;
            this.formControl.LoadData(BaseRequestType, requestType, messageBoxController, officeMailboxController);
            // Passing files with a request type that has its form jumps to data entry; without one
            // (BlankRequest) the form is chosen from the list first, and the files go with it.
            if (files.IsNotNull() && files.Length > 0)
            {
                foreach (var file in files)
                {
                    this.formControl.AppendFile(file);
                }
                if (requestType != RequestTypes.BlankRequest) tabs.SelectedTabPage = tabRequestData;
            }
            lblUrl.Caption = OfficeMailboxController.Url;
        }

        /// <summary>
        /// Stores the controllers and hands them, the config file and the redirect flag to the form
        /// list. The two signing checkboxes start from the administrative config values, so each
        /// wizard opens with those settings.
        /// </summary>
        private void LoadData(IMessageBoxControllerSingleton messageBoxController, IOfficeMailboxHelperControllerSingleton officeMailboxController, IEpuapControllerSingleton epuapControllerSingleton)
        {
            MessageBoxController = messageBoxController;
            OfficeMailboxController = officeMailboxController;
            EpuapControllerSingleton = epuapControllerSingleton;
            formsListControl.OfficeMailboxController = OfficeMailboxController;
            formsListControl.EpuapControllerSingleton = EpuapControllerSingleton;
            formsListControl.IsSupervisonRedirect = this.IsSupervisonRedirect;
            formsListControl.ConfigFile = MessageBoxController.LogFileController.ConfigFileController.ConfigFile;
            formsListControl.MessageBoxController = MessageBoxController;
            cbSignInSeparatedProcess.Checked = MessageBoxController.LogFileController.ConfigFileController.ConfigFile.Administrative.SignInSeparatedProcess;
            cb32Bit.Checked = MessageBoxController.LogFileController.ConfigFileController.ConfigFile.Administrative.SignInSeparatedProcessx86;
            lblUrl.Caption = OfficeMailboxController.Url;

        }

        #endregion

        #region Private methods

        /// <summary>
        /// Applies colours that depend on the skin to every scrollable control, label, check edit
        /// and FileEmptyControl found by GetControls. It runs only from the constructors, so a skin
        /// change afterwards does not recolour an open wizard.
        /// </summary>
        private void SetApperrance()
        {
            this.formControl.BackColor = GetBackgroundColor();
            this.GetControls<XtraScrollableControl>().ToList().ForEach(x =>
            {
                x.Appearance.BackColor = GetBackgroundColor();
                x.ForeColor = GetForeColor();
            });

            this.GetControls<LabelControl>().ToList().ForEach(x =>
            {
                x.Appearance.ForeColor = GetForeColor();
            });

            this.GetControls<CheckEdit>().ToList().ForEach(x =>
            {
                x.ForeColor = GetForeColor();
            });

            this.GetControls<FileEmptyControl>().ToList().ForEach(x =>
            {
                x.Appearance.BackColor = GetBackgroundColor();
                x.Appearance.ForeColor = GetForeColor();
            });
        }

        /// <summary>
        /// Raised by the form list when a form is chosen: formControl is reloaded for the new type
        /// and the wizard moves on to data entry.
        /// </summary>
        private void formsListControl_RequestSelected(object sender, RequestTypes selectedRequest, BaseRequestTypes baseRequestType)
        {
            RequestType = selectedRequest;
            BaseRequestType = baseRequestType;
            this.formControl.LoadData(BaseRequestType, RequestType, MessageBoxController, OfficeMailboxController);
            this.tabs.SelectedTabPage = this.tabRequestData;
        }

        /// <summary>
        /// Loads a package: RequestXml comes from the package's stored request XML and formControl
        /// is filled from the same file, which then supplies the request type. In redirect mode the
        /// ENADZ types go straight to the ePUAP preview. Other types get the attachment tree, the
        /// save-and-sign tab and a freshly rendered PDF. A path that does not exist leaves all
        /// state unchanged.
        /// </summary>
        private void LoadRequest(string fileName)
        {
            if (fileName.FileExists())
            {
                FileName = fileName;
                RequestXml = ArchiveHelper.GetFileData(fileName, "Dokumenty/Wniosek/Wniosek.xml").ToXElement();
                formControl.LoadData(fileName, MessageBoxController, OfficeMailboxController);
                RequestType = formControl.RequestType;
                BaseRequestType = formControl.BaseRequestType;
                if (IsSupervisonRedirect)
                {
                    if (RequestType == RequestTypes.ENADZ_FORMULARZ || RequestType == RequestTypes.ENADZ_PISMO_DODATKOWE || RequestType == RequestTypes.ENADZ_OGLOSZ_SRODEK)
                    {
                        // Cleared before PrepareEpuap so the loaded package counts as unchanged on
                        // this path as well.
                        Modified = false;
                        PrepareEpuap();
                        return;
                    }
                }
                this.PopulateTree();
                this.tabs.SelectedTabPage = this.tabSaveAndSign;
                // Modified is cleared after formControl has been filled, so GenerateRequestPdf
                // below renders the package's stored XML instead of calling formControl.GetXml.
                Modified = false;
                GenerateRequestPdf();
            }
        }

        /// <summary>
        /// Moves to the finish tab and shows the receipt PDF in the main viewer only if that file
        /// was generated; otherwise the viewer keeps whatever document it had.
        /// </summary>
        private void FinishTab(string uppPDFPath)
        {
            this.tabs.SelectedTabPage = this.tabFinish;
            if (uppPDFPath.FileExists())
            {
                GenerateUPPPdf(uppPDFPath);
            }
        }

        /// <summary>
        /// Shows a PDF file in the main viewer. Navigation is disabled and a wait cursor shown
        /// while it loads, and the finally block restores both even on failure. An empty file
        /// throws, and that exception goes to the caller.
        /// </summary>
        private void GenerateUPPPdf(string uppPdfPath)
        {
            try
            {
                btnForward.Enabled = btnNext.Enabled = false;
                Cursor = Cursors.WaitCursor;
                byte[] fileData = File.ReadAllBytes(uppPdfPath);
                if (fileData.IsNotNull() && fileData.Length > 0)
                {
                    try
                    {
                        // An error from closing the previous document is ignored, so a viewer that
                        // holds no document still loads the new one.
                        pdfViewer.CloseDocument();
                    }
                    catch { }
                    // The bytes are already read fully, so the viewer works from memory and does
                    // not hold the file on disk.
                    pdfViewer.LoadDocument(new MemoryStream(fileData));
                }
                else
                {
                    throw new Exception("Błąd podczas generowania podglądu PDF wniosku!");
                }
            }
            finally
            {
                btnNext.Enabled = btnForward.Enabled = true;
                Cursor = Cursors.Default;
            }
        }

        private void formsListControl_OpenRequest(object sender, string fileName)
        {
            this.LoadRequest(fileName);
        }

        /// <summary>
        /// Renders the request PDF into the main viewer. If the form was edited, RequestXml is
        /// first rebuilt from it; otherwise the loaded XML is used. The signature toggle decides
        /// whether signatures are shown. An empty result throws to the caller, and the buttons and
        /// cursor are restored in finally.
        /// </summary>
        private void GenerateRequestPdf()
        {
            try
            {
                btnForward.Enabled = btnNext.Enabled = false;
                Cursor = Cursors.WaitCursor;
                if (Modified)
                {
                    RequestXml = formControl.GetXml();
                }
                byte[] fileData = formControl.GenerateRequestPdf(RequestXml, btnDontShowSignature.Checked);
                if (fileData.IsNotNull() && fileData.Length > 0)
                {
                    try
                    {
                        pdfViewer.CloseDocument();
                    }
                    catch { }
                    pdfViewer.LoadDocument(new MemoryStream(fileData));

                }
                else
                {
                    throw new Exception("Błąd podczas generowania podglądu PDF wniosku!");
                }
            }
            finally
            {
                btnNext.Enabled = btnForward.Enabled = true;
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Keeps both sets of navigation buttons in step with the current tab. Forward reads
        /// "Zakończ" (finish) on the last tab and is disabled on the form list, where a form must
        /// be picked from the list. Back reads "Anuluj" (cancel) on the form list and is disabled
        /// on finish. The utility and save ribbon groups show only on save-and-sign and finish.
        /// </summary>
        private void tabs_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            btnForward.Caption = tabs.SelectedTabPage == tabFinish ? "Zakończ" : "Dalej";
            btnForward.LargeGlyph = tabs.SelectedTabPage == tabFinish ? Properties.Resources.apply_32x32 : Properties.Resources.forward_32x32;
            btnNext.Text = tabs.SelectedTabPage == tabFinish ? "Zakończ" : "Dalej";
            btnForward.Enabled = btnNext.Enabled = tabs.SelectedTabPage != tabFormList;
            btnPrev.Caption = tabs.SelectedTabPage == tabFormList ? "Anuluj" : "Wstecz";
            btnPrev.LargeGlyph = tabs.SelectedTabPage == tabFormList ? Properties.Resources.close_32x32 : Properties.Resources.backward_32x32;
            btnBack.Text = tabs.SelectedTabPage == tabFormList ? "Anuluj" : "Wstecz";
            btnBack.Enabled = btnPrev.Enabled = tabs.SelectedTabPage != tabFinish;
            rpgUtils.Visible = (tabs.SelectedTabPage == tabSaveAndSign || tabs.SelectedTabPage == tabFinish);
            rpgSaveRequest.Visible = (tabs.SelectedTabPage == tabSaveAndSign || tabs.SelectedTabPage == tabFinish);
            // The form list uses the full-width layout; every other tab uses the centred
            // 1000-pixel column.
            if (tabs.SelectedTabPage == tabFormList)
            {
                SetContentSize(true);
            }
            else
            {
                SetContentSize(false);
            }
        }

        #endregion

        #region Control events

        private void btnPrev_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ButtonPreviewClick();
        }

        /// <summary>
        /// Steps back one tab: form list closes the form, data returns to the list and
        /// save-and-sign returns to data. On finish it does nothing, which matches the disabled
        /// back buttons there.
        /// </summary>
        private void ButtonPreviewClick()
        {
            if (tabs.SelectedTabPage == tabFormList)
            {
                this.Close();
            }
            else if (tabs.SelectedTabPage == tabRequestData)
            {
                this.tabs.SelectedTabPage = this.tabFormList;
            }
            else if (tabs.SelectedTabPage == tabSaveAndSign)
            {
                this.tabs.SelectedTabPage = this.tabRequestData;
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            this.ButtonPreviewClick();
        }

        private void btnForward_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ButtonNextClick();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            this.ButtonNextClick();
        }

        /// <summary>
        /// Steps forward. From data entry it sets RequestXml, from the loaded package when there is
        /// one and otherwise from the form, then shows the tree and the signing step. From that
        /// step it signs and sends. On finish it closes the form.
        /// </summary>
        private void ButtonNextClick()
        {
            if (tabs.SelectedTabPage == tabRequestData)
            {
                if (FileName.FileExists())
                {
                    RequestXml = ArchiveHelper.GetFileData(FileName, "Dokumenty/Wniosek/Wniosek.xml").ToXElement();
                }
                else
                {
                    RequestXml = formControl.GetXml();
                }

                // In redirect mode the ENADZ types skip the attachment tree and go to the ePUAP
                // preview, which itself switches to the signing tab.
                if (IsSupervisonRedirect)
                {
                    if (RequestType == RequestTypes.ENADZ_OGLOSZ_SRODEK || RequestType == RequestTypes.ENADZ_PISMO_DODATKOWE || RequestType == RequestTypes.ENADZ_FORMULARZ)
                    {
                        PrepareEpuap();
                        return;
                    }
                }
                this.PopulateTree();
                this.tabs.SelectedTabPage = this.tabSaveAndSign;
            }
            else if (tabs.SelectedTabPage == tabSaveAndSign)
            {
                // Nothing happens here until RequestXml is set. The ePUAP path moves to finish by
                // itself on success through FinishTab, while SignAndSend reports success through
                // its return value.
                if (RequestXml.IsNotNull())
                {
                    if (IsSupervisonRedirect)
                    {
                        if (RequestType == RequestTypes.ENADZ_FORMULARZ || RequestType == RequestTypes.ENADZ_PISMO_DODATKOWE || RequestType == RequestTypes.ENADZ_OGLOSZ_SRODEK)
                        {
                            SignAndSendToEpuap();
                            return;
                        }
                    }
                    if (this.SignAndSend())
                    {
                        this.tabs.SelectedTabPage = this.tabFinish;
                    }
                }
            }
            else if (tabs.SelectedTabPage == tabFinish)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Prepares the ePUAP preview. It hides the signature toggle and sign-and-save button,
        /// creates a temp folder and records it as the controller's TempPath, builds the package
        /// and the issue model, and writes the built document as preview_issue.xml. It then renders
        /// preview_issue.pdf, records its path for the Preview button and shows it in
        /// PdfViewerPreview. There is no catch, so any failure goes to the caller.
        /// </summary>
        private void PrepareEpuap()
        {
            this.btnDontShowSignature.Visibility = BarItemVisibility.Never;
            this.btnSignAndSave.Visibility = BarItemVisibility.Never;

            Cursor.Current = Cursors.WaitCursor;
            this.treeView.Visible = false;
            this.lblProgress.Text = "Tworzenie pliku wniosku...";

            var uppTempPath = Path.Combine(OfficeMailboxController.ConfigFileController.TempDirectory, CommonSharedStringExtensions.GenerateId(string.Empty), "epuap");
            uppTempPath.DirectoryCreate();
            // TempPath set here is read later by SignAndSendToEpuap and by the Sign callback, so
            // this method has to run before either of them.
            EpuapControllerSingleton.TempPath = uppTempPath;

            var issueFilePath = formControl.CreatePackage();

            EpuapControllerSingleton.MineroIssuePath = issueFilePath;
            lblProgress.Text = "Tworzenie wniosku epuap...";
            IssueModel model = EpuapControllerSingleton.CreateEpuapDocumentModel(issueFilePath, formControl.RequestType, formControl.Concerns, formControl.Comment);
            // The stored IssueModel is what btnSaveIssueArchive_Click later uses for the default
            // archive name.
            EpuapControllerSingleton.IssueModel = model;
            var epuapIssueXmlPath = Path.Combine(EpuapControllerSingleton.TempPath, "preview_issue.xml");
            var epuapIssueTempPdf = Path.Combine(EpuapControllerSingleton.TempPath, "preview_issue.pdf");
            var xml = new EpuapDocumentBuilder(EpuapControllerSingleton.IssueModel).Build();
            File.WriteAllText(epuapIssueXmlPath, xml);
            // The XML is written to disk and read back as bytes for the renderer, so
            // preview_issue.xml stays in the temp folder beside the PDF.
            var bytesIssue = File.ReadAllBytes(epuapIssueXmlPath);
            var uppVS = new UppVisualizationService();
            var data = uppVS.GenerateEPUAPProposalPdf(bytesIssue);
            File.WriteAllBytes(epuapIssueTempPdf, data);
            EpuapControllerSingleton.PreviewIssuePDFPath = epuapIssueTempPdf;

            this.PreviewEpuapIssue(epuapIssueTempPdf);

            Cursor.Current = Cursors.Default;
            this.tabs.SelectedTabPage = this.tabSaveAndSign;
        }

        /// <summary>
        /// Rebuilds the attachment tree from formControl's file controls. A file with AttachmentNo
        /// 0 starts a new root labelled by the control, with its file name as a child. Any other
        /// file nests under the most recent root with its own file-name child. For example, numbers
        /// 0, 1, 2 give one root holding its file plus two attachment nodes, each with a file-name
        /// leaf.
        /// </summary>
        private void PopulateTree()
        {
            treeView.Nodes.Clear();
            foreach (var file in this.formControl.GetFileControls())
            {
                if (file.AttachmentNo == 0)
                {
                    var parent = CreateNode(file.ToString(), null);
                    CreateNode(file.FileName.FileGetName(), parent);
                }
                else
                {
                    var parent1 = this.treeView.Nodes[this.treeView.Nodes.Count - 1];
                    if (parent1.IsNotNull())
                    {
                        var parent2 = CreateNode(file.ToString(), parent1);
                        CreateNode(file.FileName.FileGetName(), parent2);
                    }
                }
            }

            this.treeView.ExpandAll();
        }

        /// <summary>
        /// The signature toggle re-renders the preview only once a request XML exists; before that
        /// there is nothing to render.
        /// </summary>
        private void btnDontShowSignature_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.RequestXml.IsNotNull())
            {
                this.GenerateRequestPdf();
            }
        }

        private void btnSavePdf_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Cancelling the dialog saves nothing.
            using (SaveFileDialog sfd = new SaveFileDialog() { Filter = "Dokument PDF (*.pdf)|*.pdf" })
            {
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // In redirect mode the platform preview viewer is saved for the three redirected
                    // request types, and otherwise the local request viewer is. The saved file is then
                    // opened with the default PDF handler.
                    if (IsSupervisonRedirect && (RequestType == RequestTypes.ENADZ_FORMULARZ || RequestType == RequestTypes.ENADZ_PISMO_DODATKOWE || RequestType == RequestTypes.ENADZ_OGLOSZ_SRODEK))
                    {
                        if (PdfViewerPreview.IsNotNull())
                        {
                            PdfViewerPreview.SaveDocument(sfd.FileName);
                            Process.Start(sfd.FileName);
                        }
                    }
                    else
                    {
                        pdfViewer.SaveDocument(sfd.FileName);
                        Process.Start(sfd.FileName);
                    }
                }
            }
        }

        /// <summary>
        /// In redirect mode the ENADZ types print the ePUAP preview viewer; every other case prints
        /// the main request viewer.
        /// </summary>
        private void btnPrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (IsSupervisonRedirect)
            {
                if (RequestType == RequestTypes.ENADZ_FORMULARZ || RequestType == RequestTypes.ENADZ_PISMO_DODATKOWE || RequestType == RequestTypes.ENADZ_OGLOSZ_SRODEK)
                {
                    if (PdfViewerPreview.IsNotNull())
                    {
                        PdfViewerPreview.Print();
                    }
                }
                else
                {
                    pdfViewer.Print();
                }
            }
            else
            {
                pdfViewer.Print();
            }
        }

        /// <summary>
        /// For the redirected ENADZ types it opens the stored preview PDF, provided the path is set
        /// and the file is not empty. In all other cases it re-renders the request, saves a copy
        /// under a generated name in the temp directory and opens that copy with the default PDF
        /// handler. A rendering error goes out of the handler.
        /// </summary>
        private void btnPreview_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (IsSupervisonRedirect)
            {
                if (RequestType == RequestTypes.ENADZ_FORMULARZ || RequestType == RequestTypes.ENADZ_PISMO_DODATKOWE || RequestType == RequestTypes.ENADZ_OGLOSZ_SRODEK)
                {
                    var filepath = EpuapControllerSingleton.PreviewIssuePDFPath;
                    if (filepath.IsNotNullOrEmpty() && filepath.FileExistsAndIsNotEmpty())
                    {
                        Process.Start(filepath);
                    }
                }
                else
                {
                    GenerateRequestPdf();
                    var pdfFileName = Path.Combine(MessageBoxController.LogFileController.ConfigFileController.TempDirectory, CommonSharedStringExtensions.GenerateId(string.Empty) + ".pdf");
                    pdfViewer.SaveDocument(pdfFileName);
                    Process.Start(pdfFileName);
                }
            }
            else
            {
                GenerateRequestPdf();
                var pdfFileName = Path.Combine(MessageBoxController.LogFileController.ConfigFileController.TempDirectory, CommonSharedStringExtensions.GenerateId(string.Empty) + ".pdf");
                pdfViewer.SaveDocument(pdfFileName);
                Process.Start(pdfFileName);
            }
        }

        /// <summary>
        /// cb32Bit can be changed only while signing in a separate process is checked; both values
        /// are passed to every signer call.
        /// </summary>
        private void cbSignInSeparatedProcess_CheckedChanged(object sender, EventArgs e)
        {
            cb32Bit.Enabled = this.cbSignInSeparatedProcess.Checked;
        }

        /// <summary>
        /// Saves the request package. The suggested name is the case mark with Polish and invalid
        /// file-name characters replaced. An unmodified loaded package is copied as it is,
        /// overwriting the target and keeping any signatures. Otherwise a new package is built from
        /// the form at the chosen path.
        /// </summary>
        private void btnSaveRequest_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (SaveFileDialog sfd = new SaveFileDialog() { Filter = "Plik wniosku (*.zip)|*.zip", FileName = this.formControl.CaseMark.ReplacePolishChars().ReplaceInvalidFileNameChars() })
            {
                if (sfd.ShowDialog() == DialogResult.OK)
                {

                    if (FileName.FileExists() && !Modified)
                    {
                        File.Copy(FileName, sfd.FileName, true);
                    }
                    else
                    {
                        this.formControl.CreatePackage(sfd.FileName);
                    }
                }
            }
        }

        /// <summary>
        /// True only for a loaded, unmodified package whose request XML holds at least one element
        /// with local name Signature at any depth, whatever its namespace. For example, a loaded
        /// file with one signature element and no edits gives true; after a single edit sets
        /// Modified, it gives false and a new package is built.
        /// </summary>
        private bool SignedFileExists()
        {
            if (FileName.FileExists() && RequestXml != null && !Modified)
            {
                var items = RequestXml.Descendants().Where(x => x.Name.LocalName == "Signature").Count();
                return items > 0;
            }
            return false;
        }

        /// <summary>
        /// Signs and saves a package. An already signed, unmodified package is reused without a
        /// dialog. Otherwise the user picks a path, and the package is built there and signed with
        /// the proxy and process options. Explorer is then opened on the file and the package is
        /// reloaded so the wizard reflects it. Errors are shown in a message box, and progress is
        /// hidden in finally.
        /// </summary>
        private void btnSignAndSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                lblProgress.Visible = true;
                progressBarControl.Visible = true;
                using (SaveFileDialog sfd = new SaveFileDialog() { Title = "Zapisz plik wniosku", Filter = "Plik wniosku (*.zip)|*.zip", FileName = this.formControl.CaseMark.ReplacePolishChars().ReplaceInvalidFileNameChars() })
                {
                    var fileName = "";
                    if (this.SignedFileExists())
                    {
                        fileName = FileName;
                    }
                    else
                    {
                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            lblProgress.Text = "Tworzenie pliku wniosku...";
                            // DoEvents lets the progress label repaint before the blocking package
                            // and signing calls.
                            Application.DoEvents();
                            fileName = this.formControl.CreatePackage(sfd.FileName);

                            lblProgress.Text = "Podpisywanie pliku wniosku...";
                            Application.DoEvents();

                            var signer = new SigningHelper();

                            ActionResult actionResult = signer.SignPackage(fileName, MessageBoxController.LogFileController.ConfigFileController.ConfigFile.Proxy.GetProxySettings(), cbSignInSeparatedProcess.Checked, cb32Bit.Checked);
                            if (!actionResult.Success)
                            {
                                throw new Exception(actionResult.Message);
                            }
                        }
                    }
                    // Explorer's /select argument opens the folder with the file highlighted.
                    var argument = string.Format(@"/select, {0}", fileName);
                    Process.Start("explorer.exe", argument);

                    lblProgress.Text = "Ładowanie pliku wniosku...";
                    Application.DoEvents();

                    // Reloading resets Modified and RequestXml from the saved file, so a later
                    // send can reuse this signed package.
                    LoadRequest(fileName);
                }
            }
            catch (Exception ex)
            {
                this.MessageBoxController.ShowException(ex, "Nie udało się podpisać wniosku!");
            }
            finally
            {
                lblProgress.Text = "Proszę czekać...";
                lblProgress.Visible = false;
                progressBarControl.Visible = false;
            }
        }

        private void btnSignAndSend_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.SignAndSend();
        }

        /// <summary>
        /// Serializes any object with an XmlSerializer for its runtime type into a string. Because
        /// a StringWriter reports UTF-16, the XML declaration names utf-16. A null argument throws
        /// at GetType.
        /// </summary>
        public string XmlSerializeToString(object objectInstance)
        {
            var serializer = new System.Xml.Serialization.XmlSerializer(objectInstance.GetType());
            var sb = new StringBuilder();

            using (TextWriter writer = new StringWriter(sb))
            {
                serializer.Serialize(writer, objectInstance);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Sends a redirected ENADZ request through ePUAP. It reads the ePUAP settings, requires a
        /// response mailbox, loads the signing certificate unless proxy mode is on, builds a new
        /// package and issue model, and sends them through PostboxService, which signs through the
        /// Sign callback. On success it saves the document, and the receipt when one is returned,
        /// then shows the status and the finish tab. Failures become either a warning or an error
        /// report.
        /// </summary>
        private void SignAndSendToEpuap()
        {
            // Set only on the two warning branches, so the progress label and bar stay visible
            // after those returns; every other exit hides them in finally.
            bool dontHideProcessAlert = false;
            try
            {
                OfficeMailboxController.LogFileController.Log("== SignAndSendToEpuap() Start ==");
                this.lblProgress.Visible = true;
                this.btnSaveIssueArchive.Visible = true;
                this.progressBarControl.Visible = true;
                this.lblProgress.Text = "Pobieranie konfiguracji...";
                OfficeMailboxController.LogFileController.Log("Pobieranie konfiguracji...");
                var certificate = (X509Certificate2)null;
                var testMode = OfficeMailboxController.ConfigFileController.ConfigFile.Epuap.TestMode;
                var dnsIdentity = OfficeMailboxController.ConfigFileController.ConfigFile.Epuap.DnsIdentity;
                var entityName = OfficeMailboxController.ConfigFileController.ConfigFile.Epuap.EntityName;
                var thumbprint = OfficeMailboxController.ConfigFileController.ConfigFile.Epuap.ThumbPrint;
                var epuapProxyUrl = OfficeMailboxController.ConfigFileController.ConfigFile.Epuap.EpuapProxyUrl;
                var useEpuapProxy = OfficeMailboxController.ConfigFileController.ConfigFile.Epuap.UseEpuapProxy;
                var useEpuapLocal = OfficeMailboxController.ConfigFileController.ConfigFile.Epuap.UseUseEpuapLocal;

                OfficeMailboxController.LogFileController.Log($"Dns: {dnsIdentity}");
                OfficeMailboxController.LogFileController.Log($"EntityId: {entityName}");
                OfficeMailboxController.LogFileController.Log($"Thumbprint: {thumbprint}");
                OfficeMailboxController.LogFileController.Log($"ePuapProxyUrl: {epuapProxyUrl}");
                OfficeMailboxController.LogFileController.Log($"UseEpuapProxy: {useEpuapProxy}");
                OfficeMailboxController.LogFileController.Log($"UseUseEpuapLocal: {useEpuapLocal}");

                // In proxy mode the identity values are cleared, so no certificate is loaded below
                // and nulls go to PostboxService and SendRequest.
                if (useEpuapProxy)
                {
                    dnsIdentity = null;
                    entityName = null;
                    thumbprint = null;
                }
                // Local mode clears the proxy URL. For example, with both flags true, dnsIdentity,
                // entityName, thumbprint and epuapProxyUrl all end up null while proxy mode stays
                // on.
                if (useEpuapLocal) { epuapProxyUrl = null; }

                lblProgress.Text = "Sprawdzanie konfiguracji...";
                OfficeMailboxController.LogFileController.Log($"TestMode: {testMode}");
                OfficeMailboxController.LogFileController.Log($"Sprawdzanie konfiguracji...");

                OfficeMailboxController.LogFileController.Log($"EpuapProxyMode: {useEpuapProxy}");

                var supervisonCorrespondenceMailbox = "";
                var supervisonCorrespondenceResponseMailbox = "";

                supervisonCorrespondenceMailbox = this.SupervisonCorrespondenceMailbox;
                supervisonCorrespondenceResponseMailbox = this.SupervisonCorrespondenceResponseMailbox;


                // This return comes before any package is built; dontHideProcessAlert is still
                // false, so finally hides the progress.
                if (string.IsNullOrEmpty(supervisonCorrespondenceResponseMailbox))
                {
                    var msg = "Brak skrytki odpowiedzi.\nUzupełnij Skrzynkę kontaktową systemu ePUAP w serwisie https://portal.example/.";
                    MessageBoxController.ShowWarning(msg);
                    return;
                }

                OfficeMailboxController.LogFileController.Log("SupervisonCorrespondenceMailbox:         " + supervisonCorrespondenceMailbox);
                OfficeMailboxController.LogFileController.Log("SupervisonCorrespondenceResponseMailbox: " + supervisonCorrespondenceResponseMailbox);
                lblProgress.Text = "Pobieranie certyfikatu...";
                if (useEpuapProxy)
                {
                    certificate = null;
                }
                else
                {
                    certificate = EpuapControllerSingleton.GetX509Certificate2(thumbprint);
                }

                // A new package is built here and the issue model is rebuilt from it, separate
                // from the one PrepareEpuap stored for the preview.
                string filePath = formControl.CreatePackage();

                var issueModel = EpuapControllerSingleton.CreateEpuapDocumentModel(filePath, this.formControl.RequestType, this.formControl.Concerns, this.formControl.Comment);

                var tempPath = EpuapControllerSingleton.TempPath;

                OfficeMailboxController.LogFileController.Log($"TempPath: {tempPath}");
                // Info logs each message and shows it as progress, Error only logs, and Sign signs
                // the XML through SigningHelper. The service is disposed when the using block
                // ends.
                using (var postboxService = new PostboxService(certificate, dnsIdentity, testMode, this.Info, this.Error, this.Sign))
                {
                    postboxService.LegislatorEpuapProxyMode = useEpuapProxy;
                    postboxService.LegislatorEpuapProxyUrl = epuapProxyUrl;

                    OfficeMailboxController.LogFileController.Log("SendRequest - Start");
                    SendRequestResponse response = postboxService.SendRequest(entityName, supervisonCorrespondenceMailbox, supervisonCorrespondenceResponseMailbox, tempPath, issueModel);
                    OfficeMailboxController.LogFileController.Log($"Response.Success: {response.Success}");
                    if (response.Success)
                    {
                        btnSaveIssueArchive.Visible = true;
                        btnBack.Enabled = false;
                        bool uppinfo = false;

                        var statusMessage = response.Status.Komunikat;
                        var xml = postboxService.IssueXML;

                        statusMessage = EpuapControllerSingleton.NormalizeUPPMessage(response.Status.Komunikat);
                        // Output names come from the response ids. For example, UppId 42 and
                        // DocumentId 7 give UPP-42.xml, UPP-42.pdf, DOK-7.xml and DOK-7.pdf in
                        // tempPath. The receipt paths are stored even when no receipt arrives, so
                        // FinishTab checks that the PDF exists.
                        EpuapControllerSingleton.UppXMLPath = Path.Combine(tempPath, string.Format("UPP-{0}.xml", response.UppId));
                        EpuapControllerSingleton.UppPDFPath = Path.Combine(tempPath, string.Format("UPP-{0}.pdf", response.UppId));
                        EpuapControllerSingleton.IssueXMLPath = Path.Combine(tempPath, string.Format("DOK-{0}.xml", response.DocumentId));
                        EpuapControllerSingleton.IssuePDFPath = Path.Combine(tempPath, string.Format("DOK-{0}.pdf", response.DocumentId));

                        EpuapControllerSingleton.SaveIssue(EpuapControllerSingleton.IssueXMLPath, xml);
                        EpuapControllerSingleton.GenerateIssuePDF(EpuapControllerSingleton.IssueXMLPath, EpuapControllerSingleton.IssuePDFPath);

                        // The receipt is saved and rendered only when its id is positive and an
                        // attachment came back; otherwise only the document files exist.
                        if (response.UppId > 0 & response.Attachment != null)
                        {
                            uppinfo = true;
                            EpuapControllerSingleton.SaveUppXML(EpuapControllerSingleton.UppXMLPath, response.Attachment.Zawartosc);
                            EpuapControllerSingleton.GenerateUppPDF(EpuapControllerSingleton.UppXMLPath, EpuapControllerSingleton.UppPDFPath);
                        }

                        if (uppinfo)
                        {
                            statusMessage += $"\nSkryta instytucji wystawiła UPP.";
                        } else
                        {
                            statusMessage += $"\nSkryta instytucji nie wystawiła UPP.";
                        }
                        MessageBoxController.ShowInformation(statusMessage);
                        FinishTab(EpuapControllerSingleton.UppPDFPath);
                    } else
                    {
                        // The error code and description from the response detail go to the log
                        // and into the final exception message.
                        int kod = Convert.ToInt32(response?.Error?.Detail?.Wyjatek.Kod);
                        string wyjatekDescription = Convert.ToString(response?.Error?.Detail?.Wyjatek.Komunikat);

                        if (response.Exception.IsNotNull())
                        {
                            OfficeMailboxController.LogFileController.LogException(response.Exception);
                            // This lower-cased, trimmed text equals the message Sign throws when
                            // signing fails, so a failed or cancelled signature that comes back
                            // here gives a warning rather than an error report.
                            if (response.Exception.Message.ToLower().Trim() == "błąd: podpisywanie")
                            {
                                dontHideProcessAlert = true;

                                var mesg = "Zatrzymano wysłanie wniosku. Podpisz wniosek aby kontynuować.";
                                OfficeMailboxController.LogFileController.Log(mesg);
                                OfficeMailboxController.LogFileController.Log($"Kod: {kod} | {wyjatekDescription}");
                                MessageBoxController.ShowWarning(mesg);
                                return;
                            }

                            // A remote server error gives a retry-later warning instead of an
                            // error report.
                            if (response.Exception.Message.ToLower().Trim().StartsWith("serwer zdalny zwrócił błąd"))
                            {
                                dontHideProcessAlert = true;
                                var mesg = $"Błąd komunikacji z systemem ePUAP.\nPonów wysyłkę później.";
                                OfficeMailboxController.LogFileController.Log(mesg);
                                OfficeMailboxController.LogFileController.Log($"Kod: {kod} | {wyjatekDescription}");
                                MessageBoxController.ShowWarning(mesg);
                                return;
                            }
                        }

                        // Any other failure goes to the catch below, which logs it, disables both
                        // bottom navigation buttons and shows the error.
                        throw new Exception($"Kod: {kod} | {wyjatekDescription}");
                    }
                    // Reached only after a successful send, because every failure branch returns
                    // or throws.
                    OfficeMailboxController.LogFileController.Log("SendRequest - End");
                }
            }
            catch (Exception ex)
            {
                OfficeMailboxController.LogFileController.LogException(ex);
                this.btnBack.Enabled = false;
                this.btnNext.Enabled = false;
                MessageBoxController.ShowException(ex, $"Nie udało się wysłać wniosku! Wyślij zgłoszenie błędu do producenta.\n{ex.Message}");
            }
            finally
            {
                if (!dontHideProcessAlert)
                {
                    this.lblProgress.Text = "Proszę czekać...";
                    this.lblProgress.Visible = false;
                    this.progressBarControl.Visible = false;
                }
                OfficeMailboxController.LogFileController.Log("== SignAndSendToEpuap() End ==");
            }
        }

        /// <summary>
        /// Shows a PDF in the ePUAP preview viewer. The Contains check adds the viewer only once
        /// across repeated previews, and an error from closing the previous document is ignored.
        /// </summary>
        private void PreviewEpuapIssue(string pdfPath)
        {
            if (!this.signScrollableControl.Controls.Contains(PdfViewerPreview))
            {
                this.signScrollableControl.Controls.Add(PdfViewerPreview);
            }
            try
            {
                PdfViewerPreview.CloseDocument();
            }
            catch
            {

            }
            PdfViewerPreview.LoadDocument(pdfPath);
        }

        /// <summary>
        /// Copies the receipt XML and PDF into a folder the user picks, naming them by the receipt
        /// id, but only when the dialog result is OK or Yes. File.Copy does not overwrite, so an
        /// existing file with the same name fails the copy, which is then rethrown as a general
        /// copy error.
        /// </summary>
        private void SaveEpuapUPP(DialogResult dr, int uppId, string uppXMLTempPath, string uppPDFTempPath)
        {
            if (dr == DialogResult.OK || dr == DialogResult.Yes)
            {
                using (var brose = new FolderBrowserDialog() { Description = "Wybierz miejsce zapisu plików UPP." })
                {
                    if (brose.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            var dirPath = brose.SelectedPath;
                            var xmlPath = Path.Combine(dirPath, string.Format("UPP-{0}.xml", uppId));
                            var pdfPath = Path.Combine(dirPath, string.Format("UPP-{0}.pdf", uppId));
                            File.Copy(uppXMLTempPath, xmlPath);
                            File.Copy(uppPDFTempPath, pdfPath);
                            MessageBoxController.ShowInformation("Zapisywanie plików UPP przebiegło pomyślnie.");
                        }
                        catch (Exception)
                        {
                            throw new Exception("Błąd kopiowania plików UPP");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The signing callback for PostboxService. It writes the XML to epuap.xml in TempPath,
        /// signs that file with the proxy and process options, and returns the file's contents
        /// after signing. A failed result throws the exact message that SignAndSendToEpuap matches
        /// for its signing warning.
        /// </summary>
        private string Sign(string xml)
        {
            this.lblProgress.Text = "Wybór certyfikatu osoby podpisującej...";
            var signer = new SigningHelper();
            // The certificate-selected event switches the progress label to the signing text
            // before signing starts.
            signer.OnCertyficateSelected += this.Controller_OnCertyficateSelected;
            var filePath = Path.Combine(EpuapControllerSingleton.TempPath, "epuap.xml");
            File.WriteAllText(filePath, xml);
            ActionResult actionResult = signer.SignEpuap(filePath, MessageBoxController.LogFileController.ConfigFileController.ConfigFile.Proxy.GetProxySettings(), cbSignInSeparatedProcess.Checked, cb32Bit.Checked);
            if (!actionResult.Success)
            {
                throw new Exception("Błąd: Podpisywanie");
            }
            return File.ReadAllText(filePath);
        }

        /// <summary>
        /// Progress callback: the message is logged and also mirrored in the progress label.
        /// </summary>
        private void Info(object o)
        {
            OfficeMailboxController.LogFileController.Log(Convert.ToString(o));
            this.lblProgress.Text = Convert.ToString(o);
        }

        /// <summary>
        /// Error callback: the message is only logged and does not change the label.
        /// </summary>
        private void Error(object o)
        {
            OfficeMailboxController.LogFileController.Log(Convert.ToString(o));
        }

        /// <summary>
        /// Signs and sends through the office mailbox. An already signed, unmodified package is
        /// reused; otherwise a package is built and signed. It is then sent under formControl's
        /// issue id. On success it shows a message, reloads the package and returns true. Failures
        /// are shown and return false, except the case noted in the catch below.
        /// </summary>
        private bool SignAndSend()
        {
            try
            {
                this.lblProgress.Visible = true;
                this.progressBarControl.Visible = true;
                var fileName = "";
                if (this.SignedFileExists())
                {
                    fileName = FileName;
                }
                else
                {
                    this.lblProgress.Text = "Tworzenie pliku wniosku...";
                    Application.DoEvents();
                    fileName = this.formControl.CreatePackage();

                    this.lblProgress.Text = "Wybór certyfikatu osoby podpisującej...";
                    Application.DoEvents();

                    var signer = new SigningHelper();
                    signer.OnCertyficateSelected += this.Controller_OnCertyficateSelected;

                    var actionResult = signer.SignPackage(fileName, MessageBoxController.LogFileController.ConfigFileController.ConfigFile.Proxy.GetProxySettings(), cbSignInSeparatedProcess.Checked, cb32Bit.Checked);
                    if (!actionResult.Success)
                    {
                        throw new Exception(actionResult.Message);
                    }
                }
                this.lblProgress.Text = "Wysyłanie pliku wniosku...";
                Application.DoEvents();

                var response = this.OfficeMailboxController.SendIssue(this.formControl.IssueId.Value, fileName);

                if (response.Success)
                {
                    this.MessageBoxController.ShowInformation("Wniosek został wysłany!");
                    this.lblProgress.Text = "Ładowanie pliku wniosku...";
                    Application.DoEvents();

                    LoadRequest(fileName);
                    return true;
                }
                else
                {
                    // The response's Exception text takes precedence over Message. The
                    // outdated-version phrase in either one becomes a dedicated update message,
                    // and otherwise the text is thrown as it is.
                    if (response.Exception.IsNotNullOrEmpty())
                    {
                        if (response.Exception.Contains("Używana wersja Legislatora jest nieaktualna"))
                        {
                            throw new Exception("Uwaga! używasz przestarzałej wersji programu Legislator. Zaktualizuj aplikację przed wysłaniem wniosku.");
                        }
                        throw new Exception(response.Exception);
                    }
                    if (response.Message.IsNotNullOrEmpty())
                    {
                        if (response.Message.Contains("Używana wersja Legislatora jest nieaktualna"))
                        {
                            throw new Exception("Uwaga! używasz przestarzałej wersji programu Legislator. Zaktualizuj aplikację przed wysłaniem wniosku.");
                        }
                        throw new Exception(response.Message);
                    }
                    throw new Exception("Nie udało się wysłać wniosku!");
                }
            }
            catch (Exception ex)
            {
                // Only an exception whose own message holds the outdated-version phrase is
                // rethrown to the caller. The dedicated message thrown above does not hold that
                // phrase, so it is shown here and the method returns false.
                if (ex.Message.Contains("Używana wersja Legislatora jest nieaktualna"))
                {
                    throw new Exception("Uwaga! używasz przestarzałej wersji programu Legislator. Zaktualizuj aplikację przed wysłaniem wniosku.", ex);
                }
                else
                {
                    this.MessageBoxController.ShowException(ex, "Nie udało się wysłać wniosku! Wyślij zgłoszenie błędu do producenta.");
                }
            }
            finally
            {
                this.lblProgress.Text = "Proszę czekać...";
                this.lblProgress.Visible = false;
                this.progressBarControl.Visible = false;
            }
            return false;
        }

        /// <summary>
        /// Runs once the signer has a certificate, switching the label from certificate selection
        /// to signing.
        /// </summary>
        private void Controller_OnCertyficateSelected(object sender, EventArgs e)
        {
            this.lblProgress.Text = "Podpisywanie pliku wniosku...";
        }

        /// <summary>
        /// Any form change marks the request modified, which stops reuse of a signed package and
        /// makes the XML be rebuilt from the form.
        /// </summary>
        private void formControl_Modified(object sender, EventArgs e)
        {
            this.Modified = true;
        }

        /// <summary>
        /// Maps the current DevExpress skin name to a fixed background colour; any skin not listed
        /// falls back to WhiteSmoke.
        /// </summary>
        private Color GetBackgroundColor()
        {
            if (UserLookAndFeel.Default.SkinName == "Office 2013")
                return ColorTranslator.FromHtml("#FFFFFF");
            else if (UserLookAndFeel.Default.SkinName == "Office 2013 Dark Gray")
                return ColorTranslator.FromHtml("#E3E3E3");
            else if (UserLookAndFeel.Default.SkinName == "Office 2016 Colorful")
                return ColorTranslator.FromHtml("#F0F0F0");
            else if (UserLookAndFeel.Default.SkinName == "Office 2013 Light Gray")
                return ColorTranslator.FromHtml("#F6F6F6");
            else if (UserLookAndFeel.Default.SkinName == "Office 2016 Dark")
                return ColorTranslator.FromHtml("#696969");
            else if (UserLookAndFeel.Default.SkinName == "Office 2016 Black")
                return ColorTranslator.FromHtml("#262626");

            return Color.WhiteSmoke;
        }

        /// <summary>
        /// Maps the current skin name to a text colour, matched to the backgrounds above; any skin
        /// not listed falls back to DarkGray.
        /// </summary>
        private Color GetForeColor()
        {
            if (UserLookAndFeel.Default.SkinName == "Office 2013")
                return ColorTranslator.FromHtml("#3B3B3B");
            else if (UserLookAndFeel.Default.SkinName == "Office 2013 Dark Gray")
                return ColorTranslator.FromHtml("#3B3B3B");
            else if (UserLookAndFeel.Default.SkinName == "Office 2016 Colorful")
                return ColorTranslator.FromHtml("#444444");
            else if (UserLookAndFeel.Default.SkinName == "Office 2013 Light Gray")
                return ColorTranslator.FromHtml("#444444");
            else if (UserLookAndFeel.Default.SkinName == "Office 2016 Dark")
                return ColorTranslator.FromHtml("#F4F4F4");
            else if (UserLookAndFeel.Default.SkinName == "Office 2016 Black")
                return ColorTranslator.FromHtml("#DADADA");

            return Color.DarkGray;
        }

        /// <summary>
        /// true: the outer columns size to their content and the middle column takes the full 100
        /// percent. false: the middle column is fixed at 1000 pixels and the outer columns split
        /// the remaining width 50/50, which centres the content. Layout is suspended so the column
        /// changes are applied in one pass. The table needs at least three column styles.
        /// </summary>
        private void SetContentSize(bool all)
        {
            this.SuspendLayout();
            this.table.SuspendLayout();
            this.tabs.SuspendLayout();
            this.formControl.SuspendLayout();
            if (all)
            {
                this.table.ColumnStyles[0].SizeType = SizeType.AutoSize;
                this.table.ColumnStyles[1].SizeType = SizeType.Percent;
                this.table.ColumnStyles[1].Width = 100;
                this.table.ColumnStyles[2].SizeType = SizeType.AutoSize;
            }
            else
            {
                this.table.ColumnStyles[0].SizeType = SizeType.Percent;
                this.table.ColumnStyles[0].Width = 50;
                this.table.ColumnStyles[1].SizeType = SizeType.Absolute;
                this.table.ColumnStyles[1].Width = 1000;
                this.table.ColumnStyles[2].SizeType = SizeType.Percent;
                this.table.ColumnStyles[2].Width = 50;
            }
            this.table.ResumeLayout();
            this.formControl.ResumeLayout();
            this.tabs.ResumeLayout();
            this.ResumeLayout();
        }

        /// <summary>
        /// When this ribbon merges into the MDI parent, the parent's status bar is shown and this
        /// form's status bar is merged into it; the code expects the MDI parent to be a RibbonForm.
        /// </summary>
        private void ribbon_Merge(object sender, RibbonMergeEventArgs e)
        {
            ((MdiParent as RibbonForm).Ribbon as RibbonControl).StatusBar.Visible = true;
            (MdiParent as RibbonForm).Ribbon.StatusBar.MergeStatusBar(this.ribbonStatusBar);
        }

        /// <summary>
        /// Undoes the status bar merge when this ribbon leaves the parent.
        /// </summary>
        private void ribbon_UnMerge(object sender, RibbonMergeEventArgs e)
        {
            (MdiParent as RibbonForm).Ribbon.StatusBar.UnMergeStatusBar();
        }

        /// <summary>
        /// Appends a single-column node whose text is the name; a null parent makes it a root node.
        /// Each append is wrapped in its own unbound-load block.
        /// </summary>
        private TreeListNode CreateNode(string name, TreeListNode parentNode = null)
        {
            this.treeView.BeginUnboundLoad();
            TreeListNode node = this.treeView.AppendNode(new object[] { name }, parentNode.IsNull() ? null : parentNode);
            this.treeView.EndUnboundLoad();
            return node;
        }

        #endregion

        /// <summary>
        /// Saves the sent request's files as one zip. IssueModel must already be set, which
        /// PrepareEpuap does. The chosen path is passed as both the folder and the zip argument to
        /// SaveIssueData, and Explorer then opens with the zip selected. A cancelled dialog does
        /// nothing.
        /// </summary>
        private void btnSaveIssueArchive_Click(object sender, EventArgs e)
        {

            SaveFileDialog savedialog = new SaveFileDialog();
            savedialog.Filter = "ZIP Folders (.ZIP)|*.zip";
            savedialog.FilterIndex = 2;
            savedialog.RestoreDirectory = true;
            savedialog.DefaultExt = ".zip";
            // The default archive name is built from the title, the case mark without its "znak
            // sprawy: " prefix (compared in lower case), and the current date. For example, title
            // "Wniosek" with mark "SOLMEREN-1" on the date 2024-05-01 gives
            // "Wniosek_solmeren-1_2024-05-01.zip".
            var signTitle = EpuapControllerSingleton.IssueModel.IssueNumber.ToLower().Replace("znak sprawy: ", "").Trim();
            var requestTitle = EpuapControllerSingleton.IssueModel.Title;
            string defaultFileName = requestTitle + $"_{signTitle}" + "_" + DateTime.Now.ToString("yyyy-MM-dd") + ".zip";
            savedialog.FileName = defaultFileName;
            if (savedialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    string pathFolder = savedialog.FileName;
                    string zipPath = savedialog.FileName;
                    EpuapControllerSingleton.SaveIssueData(pathFolder, zipPath);
                    MessageBoxController.ShowInformation("Zapisywanie plików wniosku przebiegło pomyślnie.");
                    var argument = "/select, \"" + zipPath + "\"";
                    System.Diagnostics.Process.Start("explorer.exe", argument);
                }
                catch (Exception)
                {

                    // Any save error is replaced with a general copy error and thrown out of the
                    // click handler.
                    throw new Exception("Błąd kopiowania plików wniosku");
                }

            }
        }
    }
}
