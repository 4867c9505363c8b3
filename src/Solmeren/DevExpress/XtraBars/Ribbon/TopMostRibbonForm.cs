/*
 * Handles start-up window behaviour for a ribbon form. On its first activation the form brings the
 * window with its own caption to the foreground. MinimizeOnWordOpen clears the shared
 * IsFirstActivation flag, so it must run before that first activation to stop the foreground call,
 * and it then minimizes or closes the form. The form also offers a thread-aware dialog helper and
 * a check for open forms of this type.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using Solmeren;

namespace DevExpress.XtraBars.Ribbon
{
    public class TopMostRibbonForm : RibbonForm
    {
        /// <summary>
        /// Show-window command values; only the minimized one is used here.
        /// </summary>
        private const int SW_SHOWNORMAL = 1;
        private const int SW_SHOWMINIMIZED = 2;
        private const int SW_SHOWMAXIMIZED = 3;
        
        /// <summary>
        /// When true, a form that is not an MDI container skips the first-activation foreground
        /// call.
        /// </summary>
        public bool ActivateMdiContainerOnly { get; protected set; }

        protected bool IsFirstActivation = true;

        /// <summary>
        /// Waits for file opening reading open files collection
        /// </summary>
        /// <param name="filePath"></param>
        public virtual void WaitForOpenWordFile(string filePath)
        {
        }
    
        /// <summary>
        /// Minimalizacja Formy przy uruchomieniu, jeżeli jest uruchomiany plik Worda lub inne 
        /// okienko dialogowe modalne ( biblioteki dostawców) ustaw filePath.
        /// </summary>
        /// <param name="filePath">Jeżeli zostanie ustawiony wykrywane jest czy plik został otworzony</param>
        public void MinimizeOnWordOpen(string filePath = null)
        {
            // Clearing the flag stops OnActivated from later pulling the form to the foreground.
            IsFirstActivation = false;
             
            if (this.MdiChildren.Length > 0)
            {
                Minimize();
            }
            else
            {
                if (filePath.IsNotNull())
                    WaitForOpenWordFile(filePath);

                // After the optional wait, the form closes if the file exists and is minimized
                // otherwise.
                if (filePath.FileExists())
                {
                    this.Close();
                }
                else
                {
                    Minimize();
                }
            }
        }

        protected void Minimize()
        {
            if (RuntimeMode)
            {
                Win32.ShowWindowAsync(this.Handle, SW_SHOWMINIMIZED);
            }
        }
        
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            if (RuntimeMode && IsFirstActivation)
            {
                // Returning here leaves IsFirstActivation set, so a non-container form repeats
                // this check on every activation.
                if (!this.IsMdiContainer && ActivateMdiContainerOnly) return;
                try
                {
                    // The window is found by its caption, so another window with the same text can
                    // match; lookup errors are swallowed and the flag is still cleared.
                    IntPtr hWnd = Win32.FindWindow(null, this.Text);
                    if (hWnd != IntPtr.Zero)
                        Win32.SetForegroundWindow(hWnd);
                }
                catch
                {

                }
                IsFirstActivation = false;
            }

        }

        public DialogResult ShowBetterDialog(string message, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Off the UI thread the call goes back through SafeInvoke, so the dialog is shown from
            // the form's thread.
            if (InvokeRequired)
                return this.SafeInvoke(x => x.ShowBetterDialog(message, buttons, icon));

            return BetterDialog.ShowDialog(message, buttons, icon);
        }

        public bool IsShown()
        {
            // True when any open form of this type or a subclass exists, not only this instance.
            return Application.OpenForms.OfType<TopMostRibbonForm>().Count() > 0;
        }

        public bool RuntimeMode { get { return FormExtensions.RuntimeMode(this); } }
    }
}
