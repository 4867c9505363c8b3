/*
 * Runs VELVENEX.ZipxSigner.UI.exe from legislatorPath with "-r" and the quoted zipx path, waits
 * for it to exit, and returns the finished Process so the caller can read ExitCode.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.SigningControllers
{
    public class RemoveSignFromZipxController : IDisposable
    {
        public void Dispose()
        {

        }
        public Process RemoveSignFromZipx(string legislatorPath, string zipxFilePath)
        {
            string zippxSignerFilePath = Path.Combine(legislatorPath, "VELVENEX.ZipxSigner.UI.exe");
            Process proc = new Process()
            {
                StartInfo = new ProcessStartInfo()
                {
                    FileName = zippxSignerFilePath,
                    Arguments = String.Concat("-r \"", zipxFilePath + "\"")
                }
            };
            proc.Start();
            // WaitForExit has no timeout, so the calling thread is blocked for as long as the
            // signer runs.
            proc.WaitForExit();

            return proc;
        }
    }
}
