using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// The message dialog the forms call beside SolmerenMessageBox: the message with its buttons and icon, under the same
    /// caption.
    /// </summary>
    public static class BetterDialog
    {
        public static DialogResult ShowDialog(string message, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return XtraMessageBox.Show(message, SolmerenMessageBox.ProductName, buttons, icon);
        }

        /// <summary>
        /// The same dialog for a form with its own look and feel (036 MessageBoxControllerSingleton.Skin).
        /// </summary>
        public static DialogResult ShowDialog(string message, MessageBoxButtons buttons, MessageBoxIcon icon, DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel)
        {
            return ShowDialog(message, buttons, icon);
        }

        /// <summary>
        /// The same dialog over the given window; with no window it has no owner.
        /// </summary>
        public static DialogResult ShowDialog(IWin32Window owner, string message, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, message, SolmerenMessageBox.ProductName, buttons, icon);
        }
    }
}
