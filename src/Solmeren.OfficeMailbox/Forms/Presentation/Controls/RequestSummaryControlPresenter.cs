/*
 * Drives the last wizard step: on setup it fills the request tree from the master's request and
 * validates, and the sign action extracts the archive package, writes attachment hashes into the
 * request file and starts signing through the master's async process. The extracted package is
 * kept in a field, so View_SignCompleted can read the signed request from the same extraction and
 * then close it. Saving goes to the master's archive packages provider, and the preview builds a
 * PDF from the request. Validity, and with it the sign button's visibility, depends only on
 * whether the master's request reads as signed.
 */
using System;
using System.IO;
using Solmeren.ArchivePackages;
using Solmeren.Common.Interfeces;
using Solmeren.Common.Logger;
using Solmeren.Common.Responses;
using Solmeren.Core.UI;
using Solmeren.OfficeMailbox.ArchivePackagesExtesions;
using Solmeren.OfficeMailbox.Forms.Models;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;
using Solmeren.OfficeMailbox.Providers.LegalActs;
using Solmeren.OfficeMailbox.Request;
using Solmeren.OfficeMailbox.Common;
using Solmeren.OfficeMailbox.Services;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;
using Solmeren.OfficeMailbox.RequestPdf;
using Solmeren.OfficeMailbox.RequestPdf.Model;
using EventArgs = System.EventArgs;

namespace Solmeren.OfficeMailbox.Forms.Presentation.Controls
{
    using ArchivePackage = Solmeren.ArchivePackages.ArchivePackage;
    /// <summary>
    /// Presenter for the last step: signing, saving and PDF preview of the request inside the
    /// archive package.
    /// </summary>
    public class RequestSummaryControlPresenter : BaseControlPresenter<IRequestSummaryControlView, IMasterPresenter>
    {
        /// <summary>
        /// Set by SignRequest or View_ShowRequest. View_SignCompleted reads the signed request from
        /// it and closes it, so a completion event needs an extraction made before it.
        /// </summary>
        private ArchivePackage package;
        public RequestSummaryControlPresenter(IRequestSummaryControlView view, IMasterPresenter master)
            : base(view, master)
        {
            if (Master.IsNotNull())
            {
                Master.SetupSummaryControl += Master_SetupSummary;
                // Passes the stored options back through the setters, so the view's signing
                // checkboxes start out matching the master's client options.
                SetProcessSignatureInSeparateProcess(master.MailboxClientOptions.SignInSeparatedProcess);
                SetProcessSignatureInSeparateProcessxx86(master.MailboxClientOptions.SignInSeparatedProcessx86);
            }
        }

        protected override void Initialize()
        {
            base.Initialize();
            View.SaveRequest += View_SaveRequest;
            View.SignCompleted += View_SignCompleted;
            View.SignRequest += View_SignRequest;
            View.ShowRequest += View_ShowRequest;
        }

        /// <summary>
        /// Valid only once the request is signed; the sign button is shown until then.
        /// </summary>
        protected override bool IsValid()
        {
            IBaseRequest request = Master.GetRequest();
            // A missing request counts as unsigned, so the step stays invalid and the sign button
            // stays visible.
            var signed = request != null && request.IsSigned;
            View.SetSignVisibility(!signed);
            return signed;
        }

        /// <summary>
        /// Hashes of all attachments are written into the request file before signing, so the
        /// signature covers them.
        /// </summary>
        private void SignRequest()
        {
            try
            {
                package = ArchivePackage.ExtractPackage(Master.ArchivePackageFileInfo.FullName);
                // The request file lies in the extracted folder, so fi.Directory is the folder
                // whose attachments get hashed.
                string filePath = package.GetRequestPath();
                var fi = new FileInfo(filePath);
                IBaseRequest request = BaseRequest.Open(filePath);
                request.GenerateSH1CodeForAllAttachments(fi.Directory.FullName);
                request.Save(filePath);

                // Signing runs asynchronously; the package stays open until View_SignCompleted
                // closes it.
                AsyncProcessDelegate process = () =>
                {
                    View.SignRequestAsync(filePath, Master.ProxySettings, Master.MailboxClientOptions);
                };
                // The Sign source tag lets the master tell this process apart from other async
                // work, such as GetInfo.
                Master.AsyncPrecess(process, AsyncSources.Sign);
            }
            catch (Exception ex)
            {
                SolmerenLogger.Log(ErrorLevels.Error, ex);
                View.ShowErrorMessage(ex.Message);
                // Releases the extracted package after a failure. Errors from closing are ignored,
                // so the message already shown is the one the user sees.
                try
                {
                    package.Close(false);
                }
                catch
                {

                }
            }
        }


        private void Master_SetupSummary(object sender, System.EventArgs e)
        {
            IBaseRequest request = Master.GetRequest();
            // With no request the tree is left untouched, but validation still runs and keeps the
            // sign button visible.
            if (request != null)
            {
                LegalActInfoPreview[] preview = request.GetPreview();
                View.PopulateRequestTree(preview);
            }

            ValidateInput();
        }

        private void View_SaveRequest(object sender, System.EventArgs e)
        {
            // The working copy's full path and its name go to the provider, which returns at once
            // when the path is empty.
            Master.ArchivePackagesProvider.SaveArchivePackage(Master.ArchivePackageFileInfo.FullName, Master.ArchivePackageFileInfo.Name);
        }
        private void View_SignRequest(object sender, System.EventArgs e)
        {
            IBaseRequest request = Master.GetRequest();
            if (request == null)
            {
                View.ShowErrorMessage("Błędy format paczki archiwalnej!");
            }
            else
            {
                // An already signed request is not signed again, so a repeated click does nothing.
                if (request.IsSigned)
                {
                    return;
                }
                else
                {
                    SignRequest();
                }
            }
        }

        /// <summary>
        /// The signed state is read back from the extracted package, not taken from the reported
        /// result alone.
        /// </summary>
        private void View_SignCompleted(object sender, EventArgs<ActionResult> e)
        {
            try
            {
                // A failed result is turned into an exception, so it shares one error path with a
                // request that still reads as unsigned.
                if (!e.Entity.Success)
                {
                    throw new Exception(e.Entity.Message);
                }

                IBaseRequest request = package.GetRequest();
                if (!request.IsSigned)
                {
                    throw new Exception("Wniosek nie został podpisany!");
                }
                View.ShowInfoMessage("Wniosek został prawidłowo podpisany i jest gotowy do wysłania.");
            }
            catch (Exception ex)
            {
                View.ShowErrorMessage(ex.Message);
            }
            finally
            {
                package.Close(true);
                // Runs on success and on failure. Revalidating after the close lets IsValid hide
                // the sign button once the master's request reads as signed.
                ValidateInput();
            }
        }

        private void View_ShowRequest(object sender, EventArgs<GeneratePrevieArgs> e)
        {
            try
            {
                IBaseRequest request = Master.GetRequest();
                // This flag reaches the generator only through e.Entity, which is passed whole to
                // GeneratePdfFromRequest.
                bool showNotSendedStatus = e.Entity.ShowNotSendedStatus;
                EmployeeModel emp = null;
                // Signer details are taken from the request file only when it is signed; otherwise
                // the preview has no signer.
                if (request.IsSigned)
                {
                    package = ArchivePackage.ExtractPackage(Master.ArchivePackageFileInfo.FullName);
                    string filePath = package.GetRequestPath();
                    SignatureExtractService ses = new SignatureExtractService();
                    emp = ses.GetSignatureInfo(filePath);
                }
                IPdfPreviewGenerator generator = new PdfPreviewGenerator();
                // emp stays null for an unsigned request. The generator returns the name of the
                // PDF file that the view then opens.
                string previewFileName  =  generator.GeneratePdfFromRequest(request, e.Entity, emp);
                View.ShowRequestPreview(previewFileName);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal void SetProcessSignatureInSeparateProcess(bool isSelected)
        {
            // Each setter updates both the master's options and the view's checkbox, so the two
            // stay in step whichever side changes.
            Master.MailboxClientOptions.SignInSeparatedProcess = isSelected;
            View.SetSignInSeparateProcess = isSelected;
        }

        internal void SetProcessSignatureInSeparateProcessxx86(bool isSelected)
        {
            // Same pairing for the x86 option, which is kept separate from the general
            // separate-process option.
            Master.MailboxClientOptions.SignInSeparatedProcessx86 = isSelected;
            View.SetSignInSeparateProcesx86 = isSelected;
        }
    }
}
