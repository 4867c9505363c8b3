/*
 * Runs a one-shot document signing job from command-line arguments when the form is first
 * activated. The constructor stores the arguments and the title. The Activated handler reads a
 * command, a document path and an optional "-epuap" flag. For "-sign" it opens and saves the
 * document through SigningController, then signs it through SigningFormController, using a
 * timestamp from the default TSA URL and proxy. The outcome is stored in SignningResult for the
 * caller. After success, or after a command other than "-sign", the form closes itself; after a
 * failure it stays open and shows the error and an OK button.
 */
using Solmeren.Common.Logger;
using Solmeren.Security.SBXML.Signing;
using System;
using System.IO;
using System.Windows.Forms;

namespace Solmeren.Security.Forms.MineroRequest
{
    public partial class MailboxRequestSign : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Error until signing returns true, and Canceled when the failure message contains
        /// "anulowana"; read it after the form has closed.
        /// </summary>
        public SignningResult SignningResult { get; private set; }
        public MailboxRequestSign()
        {
            InitializeComponent();

        }
        /// <summary>
        /// Only the catch block clears this, which keeps the form open so the error can be read;
        /// while it is still true, the finally block closes the form.
        /// </summary>
        bool allowClose = true;
        /// <summary>
        /// Guards against running twice, because Activated fires every time the form is activated,
        /// not only on first show.
        /// </summary>
        private bool IsSigning;
        private string[] Args;
        string appTitle = "MINERO (x86)";
        /// <summary>
        /// args[0] is the command, args[1] the document path and the optional args[2] the "-epuap"
        /// switch; _appTitle prefixes the caption set during signing.
        /// </summary>
        public MailboxRequestSign(string[] args, string _appTitle)
            : this()
        {
            appTitle = _appTitle;
            Args = args;
            this.Icon = Properties.Resources.sim1;
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void MailboxRequestSign_Activated(object sender, EventArgs e)
        {
            //happens only one time when start app.
            if (IsSigning)
            {
                return;
            }
            try
            {
                // Pessimistic default, so every exit without a true signing result, including an
                // unrecognised command, reports Error.
                SignningResult = SignningResult.Error;
                IsSigning = true;
                SolmerenLogger.Log(ErrorLevels.Info, "Rozpoczęto podpisywanie wniosku MINERO");
                if (Args == null || Args.Length == 0)
                {
                    throw new Exception("Nie przekazano parametrów wywołania aplikacji!");
                }

                string Command = Args[0];
                string Parameter = Args[1];
                bool EpuapMode = false;

                // When only two arguments are given, the index error is caught here and EpuapMode
                // stays false; the match is trimmed and case-insensitive, so " -EPUAP" also
                // counts.
                try
                {
                    if (!string.IsNullOrEmpty(Args[2]) && Args[2].ToLower().Trim() == "-epuap")
                    {
                        EpuapMode = true;
                    }
                }
                catch (Exception)
                {
                    //its not a error, but usefull to have this in try/catch because thats block of code is not needed.
                }
                // Case-insensitive; any other command skips signing and closes the form with
                // Error, because allowClose is still true.
                if (Command.ToLower() == "-sign")
                {
                    // Static setting, so it stays in effect for anything that reads it later in
                    // the process.
                    SecurityFormController.EpuapMode = EpuapMode;
                    this.Text = appTitle + " - Podpisywanie dokumentu";
                    this.lblHeader.Text = "Podpisywanie dokumentu";
                    this.lblInfo.Visible = true;
                    var tspSettings = TspProxySettings.Create(Solmeren.CommonClasses.Networking.ProxySettings.GetDefault(), SigningController.DefaultTsaUrl);
                    SigningController.OpenAndSaveDocument(Parameter);

                    bool certNotOnCRL = true;
                    bool certChecking = true;
                    var result = false;

                    // The same path is passed as source and destination, both certificate flags
                    // are true, all certificates are countersigned, and the signing time is the
                    // local clock.
                    result = SigningFormController.SignAsync(Parameter, Parameter, certChecking, certNotOnCRL,
                        CounterSignOption.AllCertificate, tspSettings, null, null, DateTime.Now, false, false);
                    if (result)
                    {
                        this.SignningResult = SignningResult.Succes;
                    }
                }
            }
            catch (Exception ex)
            {
                // Cancellation is recognised only by this lower-cased message fragment; every
                // exception, cancelled or not, is logged and its message is shown in lblInfo.
                if (ex.Message.ToLower().Contains("anulowana"))
                {
                    this.SignningResult = SignningResult.Canceled;
                }
                SolmerenLogger.Log(ErrorLevels.Error, ex);
                allowClose = false;
                btnClose.Visible = true;

                this.lblInfo.Text = ex.Message;
            }
            finally
            {
                // This close also covers the success path; after an error the user closes the form
                // with btnClose.
                if (allowClose)
                {
                    this.Close();
                }
            }
        }
    }
}
