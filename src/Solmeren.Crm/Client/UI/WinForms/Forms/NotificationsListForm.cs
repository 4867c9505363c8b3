using System.Drawing;
using DevExpress.XtraEditors;

namespace Solmeren.Crm.Client.UI.WinForms.Forms
{
    /// <summary>
    /// The window (an MDI child of the main window) that holds the list of the user's tickets.
    /// </summary>
    internal class NotificationsListForm : XtraForm
    {
        public NotificationsListForm()
        {
            Text = "Zgłoszenia";
            Icon = Properties.Resources.Crm;
            Size = new Size(900, 600);
        }
    }
}
