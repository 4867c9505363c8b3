/*
 * A modal case picker: LoadData fills a single-select list with one row per case and keeps each
 * IssueData in its row's Tag, and SelectedIssue reads that Tag back. The dialog closes with OK
 * through the button, Enter or a double-click on a row.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Legislator.Configuration.Models;

namespace Legislator.ePUAP.UI
{
    /// <summary>
    /// The institution's cases in the official mailbox, to choose the one a request belongs to.
    /// </summary>
    public class IssueDialogForm : XtraForm
    {
        private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };

        public IssueDialogForm()
        {
            Text = "Wybierz sprawę";
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(700, 420);
            list.Columns.Add("Znak sprawy", 200);
            list.Columns.Add("Rodzaj wniosku", 320);
            list.Columns.Add("Data wysłania", 140);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40 };
            var cancel = new SimpleButton { Text = "Anuluj", DialogResult = DialogResult.Cancel };
            var ok = new SimpleButton { Text = "Wybierz", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            // Closes with OK only when a row is selected; a double-click on empty space does
            // nothing.
            list.DoubleClick += (sender, e) => { if (SelectedIssue != null) DialogResult = DialogResult.OK; };
            Controls.Add(list);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Null when no row is selected.
        /// </summary>
        public IssueData SelectedIssue => list.SelectedItems.Cast<ListViewItem>().Select(x => x.Tag as IssueData).FirstOrDefault();

        public void LoadData(IEnumerable<IssueData> issues)
        {
            list.Items.Clear();
            // A null list just leaves the list empty.
            foreach (var issue in issues ?? Enumerable.Empty<IssueData>())
            {
                // A case with no date shows an empty cell.
                list.Items.Add(new ListViewItem(new[] { issue.IssueNumber, issue.IssueTitle, issue.IssueDate?.ToString("yyyy-MM-dd HH:mm") }) { Tag = issue });
            }
        }
    }
}
