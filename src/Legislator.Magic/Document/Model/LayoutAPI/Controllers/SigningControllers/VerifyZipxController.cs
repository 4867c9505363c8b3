/*
 * Runs the signer with "-verify", the quoted zipx path and a quoted "false", waits for it to exit,
 * and returns the exited Process for the caller to read its result.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.SigningControllers
{
    public class VerifyZipxController : IDisposable
    {
        public void Dispose()
        {

        }
        public Process Execute(string legislatorPath, string zipxFilePath)
        {
            string zippxSignerFilePath = Path.Combine(legislatorPath, "VELVENEX.ZipxSigner.UI.exe");
            Process proc = new Process()
            {
                StartInfo = new ProcessStartInfo()
                {
                    FileName = zippxSignerFilePath,
                    Arguments = String.Concat("-verify \"", zipxFilePath + "\" \"false\"")
                }
            };
            proc.Start();
            // There is no timeout, so the caller stays blocked until the signer process ends.
            proc.WaitForExit();

            return proc;
        }
    }
}
