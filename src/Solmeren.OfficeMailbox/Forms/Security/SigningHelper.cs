/*
 * Signs a file, either by launching a separate signing executable or in-process through the
 * signing library with a timestamp server. clientOptions chooses between the two paths and, for
 * the external path, between the x86 and x64 executable. Sign stores the outcome and raises
 * Signed. The verification helpers check an extracted archive package, a request object or a file
 * path; the two request overloads also show the result in a security form.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Solmeren.Common.Interfeces;
using Solmeren.Common.Responses;
using Solmeren.OfficeMailbox.Request;
using Solmeren.Security.SBXML.Signing;
using Solmeren.Common.Interfeces.Networking;
using Solmeren.Security.Forms;
using Solmeren.ArchivePackages;
using Solmeren.Security.SBXML.Verification;
using Solmeren.OfficeMailbox.ArchivePackagesExtesions;
using Solmeren.CommonClasses.Networking;
using Solmeren.Security;

namespace Solmeren.OfficeMailbox.Forms.Security
{
    using ArchivePackage = Solmeren.ArchivePackages.ArchivePackage;
    /// <summary>
    /// Sign and SignInSeparateProcess read clientOptions, so an instance made with the
    /// parameterless constructor cannot use them.
    /// </summary>
    public class SigningHelper
    {
        /// <summary>
        /// Raised synchronously at the end of every Sign call, carrying that call's result.
        /// </summary>
        public event EventHandler<EventArgs<ActionResult>> Signed;
        /// <summary>
        /// Holds the outcome of the latest Sign call and is overwritten by each call.
        /// </summary>
        private ActionResult result;
        private MailboxClientOptions clientOptions;

        public SigningHelper()
        {

        }

        public SigningHelper(MailboxClientOptions clientOptions)
        {
            this.clientOptions = clientOptions;
        }

        /// <summary>
        /// Blocks until the external signer exits, then maps its exit code: 2 becomes a
        /// user-cancelled error, 0 becomes success, and any other code becomes a generic signing
        /// error. If the executable is missing, an error is returned without starting anything.
        /// </summary>
        public ActionResult SignInSeparateProcess(string filePath, IProxySettings proxy)
        {
            string podpisujacaPath;

            // Both executables are looked up in the application's startup folder; the x86 flag
            // selects one and otherwise the x64 one is used.
            if (clientOptions.SignInSeparatedProcessx86)
            {
                podpisujacaPath = Path.Combine(Application.StartupPath, "Solmeren.OfficeMailbox.RequestSignaturex86.exe");
            }
            else
            {
                podpisujacaPath = Path.Combine(Application.StartupPath, "Solmeren.OfficeMailbox.RequestSignaturex64.exe");
            }

            if (File.Exists(podpisujacaPath))
            {
                // The path is quoted so that a path containing spaces reaches the signer as one
                // argument, e.g. C:\My Docs\a.xml becomes -Sign "C:\My Docs\a.xml".
                var args = string.Format("-Sign \"{0}\"", filePath);

                Process podpisujacaProcess = new Process()
                {
                    StartInfo = new ProcessStartInfo()
                    {
                        FileName = podpisujacaPath,
                        Arguments = args
                    }
                };

                podpisujacaProcess.Start();

                // There is no timeout, so the calling thread waits for as long as the signer stays
                // open.
                podpisujacaProcess.WaitForExit();

                var exitCode = podpisujacaProcess.ExitCode;

                if (exitCode == 2)
                {
                    return ActionResult.CreateError("Anulowane przez użytkownika");
                }
                else if (exitCode == 0)
                {
                    return ActionResult.CreateSuccess();
                }
                else
                {
                    return ActionResult.CreateError("Nie udało sie podpisać");
                }
            }
            else
            {
                return ActionResult.CreateError("Nie znaleziono aplikacji do podpisu w procesie zewnętrznym");
            }
        }

        public void Sign(string filePath, IProxySettings proxy)
        {
            // Whichever path runs, its result is stored before Signed is raised, so handlers see
            // the same value as the result field.
            if (clientOptions.SignInSeparatedProcess)
            {
                result = SignInSeparateProcess(filePath, proxy);
            }
            else
            {
                result = SignInCurrentThread(filePath, proxy);
            }

            if (Signed != null)
            {
                Signed(this, new EventArgs<ActionResult>(result));
            }
        }

        /// <summary>
        /// Starts as an error, so when SignAsync returns false with no exception, an error is
        /// reported. Exceptions turn into errors, carrying their message.
        /// </summary>
        private ActionResult SignInCurrentThread(string filePath, IProxySettings proxy)
        {
            ActionResult result = ActionResult.CreateError("Nie udało sie podpisać");

            try
            {
                // The timestamp server address is combined with the caller's proxy settings.
                TspProxySettings settings = TspProxySettings.Create(proxy, "http://time.certum.pl");
                SigningController.OpenAndSaveDocument(filePath);
                var isVisualRepresentation = true;
                var data = true;

                // Source and destination are the same path, so the file is signed in place and the
                // unsigned content is overwritten.
                var signed = Solmeren.Security.Forms.SigningFormController.SignAsync(filePath, filePath, data, isVisualRepresentation, CounterSignOption.OnlyOnce, settings, null, null, DateTime.Now, false);

                if (signed)
                {
                    result = ActionResult.CreateSuccess();
                }
            }
            catch (Exception ex)
            {
                result = ActionResult.CreateError(ex.Message);
            }

            return result;
        }
        
        /// <summary>
        /// The request is saved to destFilePath first, so the file that gets signed is exactly what
        /// the request held at this point; the outcome is then delivered through Signed.
        /// </summary>
        public void Sign(IBaseRequest request, string destFilePath, ProxySettings proxy)
        {
            request.Save(destFilePath);

            Sign(destFilePath, proxy);
        }
        
        /// <summary>
        /// Returns null for an empty path or a failed extraction; otherwise it returns the
        /// verification info without displaying it.
        /// </summary>
        public SignaturesVerifyInfo ShowArchivePackageRequestVerifyResult(string archivePackageFilePath)
        {
            if (string.IsNullOrEmpty(archivePackageFilePath))
                return null;

            ArchivePackage ap = ArchivePackage.ExtractPackage(archivePackageFilePath);
            if (ap == null)
                return null;

            try
            {
                SignaturesVerifyInfo sigVerifyInfo = ap.VerifyRequest();
                    
                return sigVerifyInfo;
            }
            finally
            {
                // Runs after the return value is computed and also when VerifyRequest throws, so
                // the extracted temp contents are removed on both paths.
                ap.TmpPath.DeleteContent();
            }
        }
        
        /// <summary>
        /// The result dialog is shown only when verification yields info; a null request or null
        /// info returns null and shows nothing.
        /// </summary>
        public SignaturesVerifyInfo ShowRequestVerifyResult(IBaseRequest request)
        {
            if (request != null)
            {
                SignaturesVerifyInfo sigVerifyInfo = request.VerifySignature();

                if (sigVerifyInfo != null)
                {
                    Solmeren.Security.Forms.SecurityFormController.ShowResult(sigVerifyInfo);

                    return sigVerifyInfo;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns null for an empty path, a missing file or no verification info; otherwise it
        /// shows the result and returns it.
        /// </summary>
        public SignaturesVerifyInfo ShowRequestVerifyResult(string request)
        {
            if (!string.IsNullOrEmpty(request))
            {
                if (File.Exists(request))
                {
                    SignaturesVerifyInfo sigVerifyInfo = Solmeren.Security.SBXML.Verification.VerificationController.Verify(request, false, false, false);

                    if (sigVerifyInfo != null)
                    {
                        Solmeren.Security.Forms.SecurityFormController.ShowResult(sigVerifyInfo);

                        return sigVerifyInfo;
                    }
                }
            }

            return null;
        }
    }
}
