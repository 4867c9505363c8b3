using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Legislator.Updater.Forms
{
    /// <summary>
    /// Lists the programs that keep the update waiting (the editor, Word, Outlook); OpenedDocumentsController shows it
    /// again until they are closed. The first commit lacks the form; written for the build from that caller.
    /// </summary>
    internal class ProcessesForm : Form
    {
        public ProcessesForm(IEnumerable<Process> processes)
        {
            this.Text = Application.ProductName;
            this.Icon = Properties.Resources.velvenex;
            this.ClientSize = new Size(420, 240);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;

            var label = new Label { Text = "Zamknij poniższe programy, aby kontynuować aktualizację, i kliknij przycisk OK.", Dock = DockStyle.Top, Height = 40, Padding = new Padding(8) };
            var list = new ListBox { Dock = DockStyle.Fill };
            list.Items.AddRange(processes.Select(x => (object)(x.ProcessName + (string.IsNullOrEmpty(x.MainWindowTitle) ? "" : " - " + x.MainWindowTitle))).ToArray());
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };

            this.Controls.Add(list);
            this.Controls.Add(label);
            this.Controls.Add(ok);
            this.AcceptButton = ok;
        }
    }
}
