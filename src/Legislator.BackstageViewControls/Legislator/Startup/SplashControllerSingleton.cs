/*
 * Builds a modal picker in code on each call and disposes it afterwards. The items are listed in
 * the order given, and the result is read from the list's selection.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Legislator.Startup
{
    public class SplashControllerSingleton : ISplashControllerSingleton
    {
        /// <summary>
        /// Shows the configurations in a list, the given one selected; OK or a double click takes
        /// the selected one.
        /// </summary>
        public IChooseConfigurationItem ChooseConfiguration(List<IChooseConfigurationItem> configurations, IChooseConfigurationItem selected)
        {
            using (var form = new XtraForm
            {
                Text = "Wybierz konfigurację programu",
                StartPosition = FormStartPosition.CenterScreen,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                MinimizeBox = false,
                MaximizeBox = false,
                ClientSize = new Size(520, 260)
            })
            {
                var list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
                // Items are added as objects, so each row shows the item's ToString text; a
                // selected item that is null or not in the list leaves no row selected.
                configurations.ForEach(x => list.Items.Add(x));
                list.SelectedItem = selected;
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40 };
                var cancel = new SimpleButton { Text = "Anuluj", DialogResult = DialogResult.Cancel };
                var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK };
                // Under right-to-left flow Cancel, added first, sits at the right edge with OK to
                // its left.
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);
                form.Controls.Add(list);
                form.Controls.Add(buttons);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                // Setting DialogResult closes a modal form, so a double click acts like OK.
                list.DoubleClick += (sender, e) => form.DialogResult = DialogResult.OK;

                // OK with no row selected still returns null, the same as Cancel.
                return form.ShowDialog() == DialogResult.OK ? list.SelectedItem as IChooseConfigurationItem : null;
            }
        }
    }
}
