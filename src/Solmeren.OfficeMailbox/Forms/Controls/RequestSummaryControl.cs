using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Solmeren.Common.Interfeces.Networking;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Solmeren.OfficeMailbox.Forms.Properties;
using Solmeren.OfficeMailbox.Providers.LegalActs;
using Solmeren.OfficeMailbox.Forms.Security;
using Solmeren.OfficeMailbox.Forms.Presentation.Controls;
using Solmeren.Common.Logger;
using Solmeren.Common.Interfeces;
using Solmeren.Common.Responses;
using Solmeren.OfficeMailbox.Forms.Models;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;

namespace Solmeren.OfficeMailbox.Forms.Controls
{
    /// <summary>
    /// Kontrolka dla widoku podzsumowania pakietu pism
    /// </summary>
    public partial class RequestSummaryControl : BaseWizardControl, IRequestSummaryControlView, IBaseRequestControl
    {
        private RequestSummaryControlPresenter presenter;
        /// <summary>
        /// Zdarzenie wywołane w momencie wybrania akcji pokazania pakietu pism
        /// </summary>
        public event EventHandler<global::Solmeren.Common.Interfeces.EventArgs<GeneratePrevieArgs>> ShowRequest;
        /// <summary>
        /// zdarzenie wywołane w momencie wybrania akcji zapisania pakietu pism
        /// </summary>
        public event EventHandler<EventArgs> SaveRequest;
        /// <summary>
        /// zdarzenie wywołane w momencie rozpoczęcia operacji podpisywania pakietu pism
        /// </summary>
        public event EventHandler<EventArgs> SignRequest;
        /// <summary>
        /// zdarzenie wywołane w momencie zakończeania operacji podpisywania pakietu pism
        /// </summary>
        public event EventHandler<EventArgs<ActionResult>> SignCompleted;

        /// <summary>
        /// This delegate lets SetSignVisibility marshal itself onto the UI thread.
        /// </summary>
        private delegate void HandleSetSignVisibilityDelgate(bool canBeSign);

        public RequestSummaryControl()
        {
            InitializeComponent();
        }

        public bool SetSignInSeparateProcess
        {
            // The 32-bit option can be changed only while the separate-process option is on.
            // Turning the separate-process option off leaves the 32-bit box's checked state as it
            // was.
            set { chbProcessSignatureInSeparateProcess.Checked = value;
                chbSignIn32BitProcess.Enabled = value;
            }
        }

        public bool SetSignInSeparateProcesx86
        {
            set { chbSignIn32BitProcess.Checked = value; }
        }

        /// <summary>
        /// Załadowanie drzewa z pismami pakietu
        /// </summary>
        /// <param name="legalActs"></param>
        public void PopulateRequestTree(LegalActInfoPreview[] legalActs)
        {
            // Clearing first makes a repeated call replace the tree instead of appending to it.
            tvFiles.Nodes.Clear();
            foreach (LegalActInfoPreview legalAct in legalActs)
            {
                var legalActNode = new TreeNode(legalAct.Title);
                legalActNode.ImageIndex = 0;
                legalActNode.SelectedImageIndex = 0;
                var files = legalAct.Files.ToList();
                if (files.Count() > 0)
                {
                    var fileNode = CreateFileNode(files[0]);
                    legalActNode.Nodes.Add(fileNode);
                    // Every file after the first is nested under the first file's node, not under
                    // the act. For example, three files give act > file0 > file1 and file2. An act
                    // with no files gets a childless node.
                    for (int i = 1; i < files.Count; i++)
                    {
                        var fileNode1 = CreateFileNode(files[i]);
                        fileNode.Nodes.Add(fileNode1);
                    }
                }
                tvFiles.Nodes.Add(legalActNode);
            }
            tvFiles.ExpandAll();
        }

        /// <summary>
        /// Utworzenie grupy pliki na podstawie zasobu
        /// </summary>
        /// <param name="file">zasób plikuy</param>
        private TreeNode CreateFileNode(LegalActFileInfoPreview file)
        {
            var fileNode = new TreeNode(file.FileName);
            // The Tag keeps the source file info, so handlers can get it back from a selected
            // node.
            fileNode.Tag = file;
            fileNode.ImageIndex = 1;
            fileNode.SelectedImageIndex = 1;
            return fileNode;
        }

        /// <summary>
        /// Asynchroniczne podpisywanie pakietu pism.
        /// </summary>
        /// <param name="requestPath">Ścieżka do folderu, w którym znajduje się pakiet pism</param>
        /// <param name="proxy">Ustawienia proxy</param>
        public void SignRequestAsync(string requestPath, IProxySettings proxy, MailboxClientOptions clientOptions)
        {
            try
            {
                // When this runs on a background thread, the wizard's skins are set up on that
                // thread first, before the signing helper does any work.
                if (Thread.CurrentThread.IsBackground)
                {
                    GetWizardForm().InitializeSkins(true);
                }
                var signingHelper = new SigningHelper(clientOptions);
                // The handler is attached before Sign is called so that a Signed event raised
                // during the call still reaches SignCompleted.
                signingHelper.Signed += signingHelper_Signed;
                SolmerenLogger.Log(ErrorLevels.Info, "Podpisuję async");
                // The call blocks until Sign returns. Any exception is logged and raised as a
                // failed result, so callers learn the outcome only through SignCompleted.
                signingHelper.Sign(requestPath, proxy);
                SolmerenLogger.Log(ErrorLevels.Info, "Skończyłem podpisywanie async");
            }
            catch (Exception e)
            {
                SolmerenLogger.Log(ErrorLevels.Error, e);
                signingHelper_Signed(this, new EventArgs<ActionResult>(ActionResult.CreateError(e.Message)));
            }
        }

        /// <summary>
        /// Zdarzenie ustawiające widoczność przycisku podpisywania pakietu pism
        /// </summary>
        /// <param name="canBeSign">Wartość określa widoczność przycisku podpisywania</param>
        public void SetSignVisibility(bool canBeSign)
        {
            if(InvokeRequired)
            {
                // Invoke re-enters this method on the UI thread with the same value and waits for
                // it to finish. Only that thread touches the button and the wizard.
                this.Invoke(new HandleSetSignVisibilityDelgate(SetSignVisibility),canBeSign);
            }else
            {
                btnSignRequest.Visible = canBeSign;
                //Następny jeli jest na pakiecie pism i nie można podpisać akt to wysłanie
                var wizard = GetWizard();
                // GetWizard may return null, and then only the button's visibility changes.
                if(wizard != null)
                {
                    // If the package cannot be signed, Next becomes the send step and is captioned
                    // "Send". Otherwise it stays "Next".
                    if(!canBeSign)
                    {
                        wizard.NextText = "&Wyślij";
                    }
                    else
                    {
                        wizard.NextText = "&Dalej";
                    }
                }
            }
        }

        /// <summary>
        /// Wyświetlenie pliku podglądu pakietu pism
        /// </summary>
        /// <param name="filePath">Ścieżka do pliku</param>
        public void ShowRequestPreview(string filePath)
        {
            var frmRequestPreviewPdfForm = new RequestPreviewPdfForm(filePath);
            // The preview is modal, so this call returns only after the form closes.
            frmRequestPreviewPdfForm.ShowDialog();
        }
             /// <summary>
        /// Podpisywanie pakietu pism zakończone. Odpalenie wysłanie do prezentera. 
        /// </summary>
        void signingHelper_Signed(object sender, EventArgs<ActionResult> e)
        {
            // The event is raised on whatever thread the helper raises Signed on.
            if (SignCompleted != null)
            {
                SignCompleted(this, e);
            }
        }

        protected override void OnLoad(System.EventArgs e)
        {
            // The presenter is created here, so check-state changes that happen before load reach
            // no presenter. The null checks in those handlers rely on this.
            presenter = new RequestSummaryControlPresenter(this, GetMasterPresenter());
            base.OnLoad(e);
        }

        private void btnSaveProposal_Click(object sender, EventArgs e)
        {
            if(SaveRequest != null)
            {
                SaveRequest(this, EventArgs.Empty);
            }
        }

        private void btnSignRequest_Click(object sender, EventArgs e)
        {
            if(SignRequest != null)
            {
                SignRequest(this, EventArgs.Empty);
            }
        }

        private void btnShowRequest_Click(object sender, EventArgs e)
        {
            // The button always asks for the preview with the not-sent status shown, while other
            // callers default to false.
            ShowRequestView(true);
        }
        /// <summary>
        /// Eksponowane na zewnątrz w celu możliwości wyświetlania Pisma bez konieczności wysłania (w sytuacji gdy utworzona na serverze struktura odpadła)
        /// </summary>
        internal void ShowRequestView(bool showNotSendedStatus = false)
        {
            if(ShowRequest != null)
            {
                var args = new global::Solmeren.Common.Interfeces.EventArgs<GeneratePrevieArgs>(new GeneratePrevieArgs { Showsignature = !cbHidePreviewSignature.Checked,ShowNotSendedStatus = showNotSendedStatus});
                ShowRequest(this, args);
            }
        }
       
        private void chbProcessSignatureInSeparateProcess_CheckStateChanged(object sender, EventArgs e)
        {
            if (presenter != null) presenter.SetProcessSignatureInSeparateProcess(chbProcessSignatureInSeparateProcess.Checked);
        }
        private void chbSignIn32BitProcess_CheckStateChanged(object sender, EventArgs e)
        {
            if (presenter != null) presenter.SetProcessSignatureInSeparateProcessxx86(chbSignIn32BitProcess.Checked);
        }
    }
}
