/*
 * Signs either a zipped request package, through its Dokumenty/Wniosek/Wniosek.xml entry, or a
 * standalone ePUAP XML file. Errors are reported as ActionResult values. Each public method
 * chooses between signing in this process through SigningFormController and running an external
 * RequestSignature x86 or x64 executable that reports back through its exit code. Package signing
 * extracts the archive into a fresh temp folder, signs the extracted XML and writes it back into
 * the archive under the same entry. Afterwards the main form's wait indicator is hidden.
 */
using Solmeren.Common.Responses;
using Solmeren.Security.Forms;
using Solmeren.Security.SBXML.Signing;
using Solmeren.Zipx;
using Ionic.Zip;
using Legislator.Forms.Controllers;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Legislator.ePUAP.UI.Controllers
{
    using Solmeren.Common.Interfeces;
    using Solmeren.Common.Interfeces.Forms;
    using Solmeren.Common.Interfeces.Networking;
    using Solmeren.Security;
    using System.Security.Cryptography;

    internal class SigningHelper
    {
        /// <summary>
        /// Relays SigningFormController.OnCertificateSelected. Only in-process package signing
        /// subscribes to it.
        /// </summary>
        public event EventHandler<EventArgs> OnCertyficateSelected;
        /// <summary>
        /// The proxy is used only for in-process signing, and in32bit only when signing in a
        /// separate process.
        /// </summary>
        public ActionResult SignPackage(string packagePath, IProxySettings proxy, bool inSeparateProcess = false, bool in32bit = false)
        {
            try
            {
                if (inSeparateProcess)
                {
                    return SignInSeparateProcess(packagePath, in32bit);
                }

                return SignInCurrentThread(packagePath, proxy);
            }
            finally
            {
                // Runs after success, after an error result or after an exception. It hides the
                // wait form of the first open form implementing IMainForm. If no such form exists,
                // the cast gives null and nothing is done.
                if (Application.OpenForms.Count > 0)
                {
                    var form = Application.OpenForms.Cast<Form>().Where(x => x is IMainForm).FirstOrDefault() as IMainForm;

                    if (form.IsNotNull())
                    {
                        form.HideWaitForm();
                    }
                }
            }
        }

        /// <summary>
        /// Has the same structure as SignPackage, but targets a single XML file instead of a
        /// package.
        /// </summary>
        public ActionResult SignEpuap(string xmlFilePath, IProxySettings proxy, bool inSeparateProcess = false, bool in32bit = false)
        {
            try
            {
                if (inSeparateProcess)
                {
                    return SignInSeparateProcessEpuap(xmlFilePath, in32bit);
                }

                return SignInCurrentThreadEpuap(xmlFilePath, proxy);
            }
            finally
            {
                if (Application.OpenForms.Count > 0)
                {
                    var form = Application.OpenForms.Cast<Form>().Where(x => x is IMainForm).FirstOrDefault() as IMainForm;

                    if (form.IsNotNull())
                    {
                        form.HideWaitForm();
                    }
                }
            }
        }

        /// <summary>
        /// The XML is signed in place because the source and destination paths are the same.
        /// Exceptions and a false result from SignAsync, such as a cancelled signing, become an
        /// error result.
        /// </summary>
        private ActionResult SignInCurrentThreadEpuap(string xmlFilePath, IProxySettings proxy)
        {
            var returnValue = ActionResult.CreateSuccess();

            try
            {
                // The timestamping server address is combined with the caller's proxy settings.
                var tspSettings = TspProxySettings.Create(proxy, "http://time.certum.pl");                
                SigningController.OpenAndSaveDocument(xmlFilePath);             
                bool isCertificateVisible = true;
                bool isRoleVisible = true;
                // This static flag is set before signing and reset afterwards, so it does not
                // stay set for later signings in the same process.
                SecurityFormController.EpuapMode = true;               
                try
                {
                    // No attachment list is passed when signing a standalone ePUAP file.
                    if (!SigningFormController.SignAsync(xmlFilePath, xmlFilePath, isRoleVisible, isCertificateVisible, CounterSignOption.Current, tspSettings, null, null,  DateTime.Now, false, false))
                    {
                        returnValue = ActionResult.CreateError("Nie udało sie podpisać");
                    }
                }
                finally
                {
                    SecurityFormController.EpuapMode = false;
                }
            }
            catch (Exception ex)
            {
                returnValue = ActionResult.CreateError(ex.Message);
            }

            return returnValue;
        }

        private ActionResult SignInCurrentThread(string packagePath, IProxySettings proxy)
        {
            var returnValue = ActionResult.CreateSuccess();

            try
            {
                var tspSettings = TspProxySettings.Create(proxy, "http://time.certum.pl");                
                // GenerateId gives each package signing its own folder under the temp path, so
                // repeated signings do not share extracted files.
                var extractPath = Path.Combine(Path.GetTempPath(), "Legislator", string.Empty.GenerateId());
                extractPath.DirectoryCreate();
                ArchiveHelper.ExtractArchive(packagePath, extractPath);
                string filePath = Path.Combine(extractPath, "Dokumenty\\Wniosek\\Wniosek.xml");
                SigningController.OpenAndSaveDocument(filePath);

                // Every file in Dokumenty\Wniosek except Wniosek.xml is passed to SignAsync as an
                // attachment, as returned by FileGetName.
                string[] attachments = Directory.GetFiles(Path.Combine(extractPath, "Dokumenty\\Wniosek")).Select(x => x.FileGetName()).Where(x => x != "Wniosek.xml").ToArray();

                bool isCertificateVisible = true;
                bool isRoleVisible = true;
                SigningFormController.OnCertificateSelected += SigningFormController_OnCertyficateSelected;
               
                // Only a successful signing writes the signed XML back into the package, using the
                // forward-slash entry path. A false result leaves the archive as it was.
                if (SigningFormController.SignAsync(filePath, filePath, isRoleVisible, isCertificateVisible, CounterSignOption.Current, tspSettings, attachments, null, DateTime.Now, false, false))
                {
                    ArchiveHelper.AppendFile(packagePath, "Dokumenty/Wniosek/Wniosek.xml", filePath, null, true, null);
                }
                else
                {
                    returnValue = ActionResult.CreateError("Nie udało sie podpisać");
                }
            }
            catch (Exception ex)
            {
                returnValue = ActionResult.CreateError(ex.Message);
            }

            return returnValue;
        }

        /// <summary>
        /// Forwards the original sender and arguments. With no subscribers it does nothing.
        /// </summary>
        private void SigningFormController_OnCertyficateSelected(object sender, EventArgs e)
        {
            if (OnCertyficateSelected.IsNotNull())
            {
                OnCertyficateSelected(sender, e);
            }
        }

        private ActionResult SignInSeparateProcessEpuap(string xmlFilePath, bool in32bit)
        {
            // The signer is looked up next to the application executable, and in32bit chooses
            // between the x86 and x64 build.
            string signerPath = in32bit ? Path.Combine(Application.StartupPath, "Solmeren.OfficeMailbox.RequestSignaturex86.exe") : Path.Combine(Application.StartupPath, "Solmeren.OfficeMailbox.RequestSignaturex64.exe");

            if (File.Exists(signerPath))
            {
                // The path is quoted so that spaces survive. The -Epuap switch selects the
                // signer's standalone-XML mode.
                string arguments = $"-Sign \"{xmlFilePath}\" -Epuap";

                Process process = new Process() { StartInfo = new ProcessStartInfo() { FileName = signerPath, Arguments = arguments } };
                process.Start();
                // This blocks the calling thread until the external signer exits.
                process.WaitForExit();

                // Here any nonzero exit code gives the same generic error, with no separate
                // message for cancellation.
                if (process.ExitCode != 0)
                {
                    return ActionResult.CreateError("Nie udało sie podpisać");
                }
                else
                {
                    return ActionResult.CreateSuccess();
                }
            }

            return ActionResult.CreateError("Nie znaleziono aplikacji do podpisu w procesie zewnętrznym");
        }

        private ActionResult SignInSeparateProcess(string packagePath, bool in32bit)
        {
            string signerPath = in32bit ? Path.Combine(Application.StartupPath, "Solmeren.OfficeMailbox.RequestSignaturex86.exe") : Path.Combine(Application.StartupPath, "Solmeren.OfficeMailbox.RequestSignaturex64.exe");

            if (File.Exists(signerPath))
            {
                var extractPath = Path.Combine(Path.GetTempPath(), "Legislator", string.Empty.GenerateId());
                extractPath.DirectoryCreate();
                ArchiveHelper.ExtractArchive(packagePath, extractPath);

                string filePath = Path.Combine(extractPath, "Dokumenty\\Wniosek\\Wniosek.xml");
                // The package signer receives only the extracted XML path, without the -Epuap
                // switch.
                string arguments = $"-Sign \"{filePath}\"";

                Process process = new Process() { StartInfo = new ProcessStartInfo() { FileName = signerPath, Arguments = arguments } };
                process.Start();
                process.WaitForExit();

                var returnCode = process.ExitCode;

                // Exit code 2 gives the cancellation message. Exit code 0 writes the signed XML
                // back and then reports success. Any other code, for example 1, gives the generic
                // signing error.
                if (returnCode == 2)
                {
                    return ActionResult.CreateError("Anulowane przez użytkownika");
                }
                else if (returnCode == 0)
                {
                    ArchiveHelper.AppendFile(packagePath, "Dokumenty/Wniosek/Wniosek.xml", filePath, null, true, null);
                }

                if (returnCode != 0)
                {
                    return ActionResult.CreateError("Nie udało sie podpisać");
                }
                else
                {
                    return ActionResult.CreateSuccess();
                }               
            }

            // When the signer executable is missing, an error is returned before anything is
            // extracted.
            return ActionResult.CreateError("Nie znaleziono aplikacji do podpisu w procesie zewnętrznym");
        }
    }
}
