/*
 * Shows the seats recorded in the licence file as user and computer rows, with a summary of used
 * against allowed licences. A button removes the selected computer from the licence file and
 * reloads the page. LoadData reads the licence file again each time and shows any error instead of
 * throwing it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Legislator.Forms.Controllers;
using Legislator.Security.Network.Controllers;

namespace Legislator.BackstageViewControls.ContainersControls
{
    /// <summary>
    /// "Użytkownicy" of a copy started from a network share: the seats of the licence file in use
    /// (user and computer) against its limit, and freeing the seat of a chosen computer.
    /// </summary>
    public class NetworkUsersContainerControl : ContainersControlsBase, INetworkUsersContainerControl
    {
        /// <summary>
        /// With automatic sizing off, the label keeps a fixed 30-pixel strip at the top.
        /// </summary>
        private readonly LabelControl summary = new LabelControl { Dock = DockStyle.Top, AutoSizeMode = LabelAutoSizeMode.None, Height = 30 };
        private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false };

        public NetworkUsersContainerControl(IMessageBoxControllerSingleton messageBoxController, ILicFileControllerSingleton licFileControllerSingleton)
        {
            MessageBoxController = messageBoxController;
            LicFileControllerSingleton = licFileControllerSingleton;
            Dock = DockStyle.Fill;
            BackColor = Color.Transparent;
            list.Columns.Add("Użytkownik", 220);
            list.Columns.Add("Komputer", 220);

            var remove = new SimpleButton { Text = "Zwolnij licencję wybranego komputera", Dock = DockStyle.Bottom };
            remove.Click += (sender, e) =>
            {
                try
                {
                    // The computer name is the second column, SubItems[1]; nothing happens unless
                    // a row is selected and the answer is Yes.
                    if (list.SelectedItems.Count > 0 && MessageBoxController.ShowQuestion("Czy zwolnić licencję komputera {0}?", list.SelectedItems[0].SubItems[1].Text) == DialogResult.Yes)
                    {
                        // The licence file is fetched again and the seat is removed by the
                        // computer name shown in the row.
                        LicFileControllerSingleton.GetLicFile().RemoveComputer(list.SelectedItems[0].SubItems[1].Text);
                        LoadData();
                    }
                }
                catch (Exception ex)
                {
                    MessageBoxController.ShowException(ex);
                }
            };
            // WinForms docks the last-added controls first, so the bottom button and the top label
            // take their strips and the Fill list, added first, gets the rest.
            Controls.Add(list);
            Controls.Add(summary);
            Controls.Add(remove);
        }

        public IMessageBoxControllerSingleton MessageBoxController { get; }
        public ILicFileControllerSingleton LicFileControllerSingleton { get; }

        public override void LoadData()
        {
            try
            {
                var licFile = LicFileControllerSingleton.GetLicFile();
                // The rows are cleared only after the licence file has been read, so a read
                // failure leaves the old rows.
                list.Items.Clear();
                foreach (var user in licFile.Users)
                {
                    list.Items.Add(new ListViewItem(new[] { user.UserName, user.ComputerName }));
                }
                // For example, Current 3 and Maximum 5 give "Wykorzystane licencje: 3 z 5".
                summary.Text = $"Wykorzystane licencje: {licFile.Current} z {licFile.Maximum}";
                // Reached only if filling succeeded; a failure skips it and shows the exception.
                base.LoadData();
            }
            catch (Exception ex)
            {
                MessageBoxController.ShowException(ex);
            }
        }
    }
}
