/*
 * Runs the signer on a zipx file with three quoted flag arguments and blocks until it exits. When
 * the exit code is nonzero, it appends the file to the recent list through
 * AppendRecentZipxFileToListController with true and the template type. It then returns the
 * Process.
 */
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.ZipxControllers;
using Legislator.Magic.Document.Model.Enumerations;
using Legislator.Magic.Document.Model.Recent;
using System;
using System.Diagnostics;
using System.IO;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.SigningControllers
{
    public class SignZipxController : IDisposable
    {
        public void Dispose()
        {

        }
        public Process Execute(string legislatorPath, string zipxFilePath, RecentZipxFileList recentList, LegalActTemplateType templateType, bool withoutDateAndNumber, bool includePdf, bool showSignInfo)
        {
            string zippxSignerFilePath = Path.Combine(legislatorPath, "VELVENEX.ZipxSigner.UI.exe");

            Process proc = new Process() { 
                StartInfo = new ProcessStartInfo() {
                    FileName = zippxSignerFilePath,
                    Arguments = String.Concat("\"", zipxFilePath, "\" \"" , withoutDateAndNumber.ToString(), "\" \"", (!includePdf).ToString(), "\" \"", showSignInfo.ToString(), "\"")
                }
            };
            proc.Start();
            proc.WaitForExit();

            // Exit code 0 leaves the recent list untouched; any other code adds the file.
            if (proc.ExitCode != 0)
            {
                using (AppendRecentZipxFileToListController ctrl = new AppendRecentZipxFileToListController()) 
                {
                    ctrl.Execute(recentList, zipxFilePath, true, templateType);
                }
            }

            return proc;
        }
    }
}
