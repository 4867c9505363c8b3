/*
 * A modal dialog built in code, with two labelled text boxes in a two-column table and OK and
 * Cancel buttons spanning both columns. Enter and Escape trigger those buttons through
 * AcceptButton and CancelButton, and the form grows and shrinks to fit its content.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Legislator.Magic.WordAddin.Forms
{
	/// <summary>
	/// The number and the header (title) of an attachment.
	/// </summary>
	public class AttachmentHeaderDialogForm : XtraForm
	{
		private readonly TextBox number = new TextBox { Width = 300 };
		private readonly TextBox header = new TextBox { Width = 300 };

		public AttachmentHeaderDialogForm()
		{
			Text = "Załącznik";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			MaximizeBox = MinimizeBox = false;
			var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
			var cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel };
			var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
			layout.Controls.Add(new Label { Text = "Numer załącznika:", AutoSize = true, Anchor = AnchorStyles.Left });
			layout.Controls.Add(number);
			layout.Controls.Add(new Label { Text = "Tytuł załącznika:", AutoSize = true, Anchor = AnchorStyles.Left });
			layout.Controls.Add(header);
			var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Fill };
			// In a right-to-left flow the first button added sits rightmost, so Cancel ends up to
			// the right of OK.
			buttons.Controls.Add(cancel);
			buttons.Controls.Add(ok);
			layout.Controls.Add(buttons);
			layout.SetColumnSpan(buttons, 2);
			Controls.Add(layout);
			AcceptButton = ok;
			CancelButton = cancel;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
		}

		/// <summary>
		/// The setter stores the text as given and only the getter trims, so " 3 " set here reads
		/// back as "3".
		/// </summary>
		public string NumberText { get => number.Text.Trim(); set => number.Text = value; }

		public string HeaderText { get => header.Text.Trim(); set => header.Text = value; }
	}
}
