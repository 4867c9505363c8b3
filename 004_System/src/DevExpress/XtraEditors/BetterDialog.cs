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
    }
}
