/*
 * Shows a small always-on-top tool window with a text line and a 0–100 progress bar, with no
 * control box and no taskbar entry. SetText and Show repaint it at once through Refresh.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Legislator.Magic.Document.Model.Forms;

namespace Legislator.Magic.WordAddin.Forms
{
	/// <summary>
	/// The small window with a text and a progress bar that the add-in shows while it builds the
	/// structure of a document.
	/// </summary>
	public class ProgressForm : XtraForm, IProgressForm
	{
		private readonly Label label = new Label { Dock = DockStyle.Top, Height = 30, TextAlign = ContentAlignment.MiddleLeft };
		private readonly ProgressBar progressBar = new ProgressBar { Dock = DockStyle.Top, Height = 20, Minimum = 0, Maximum = 100 };

		public ProgressForm()
		{
			Text = Application.ProductName;
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			ControlBox = false;
			TopMost = true;
			ClientSize = new Size(420, 60);
			Padding = new Padding(8, 4, 8, 4);
			// Docked controls are laid out starting from the last one added, so the label ends up
			// above the bar.
			Controls.Add(progressBar);
			Controls.Add(label);
		}

		public void SetText(string text)
		{
			label.Text = text;
			UpdateForm();
		}

		public void SetProgress(int percent)
		{
			// Clamps to the bar's range, since Value throws outside Minimum and Maximum: -5
			// becomes 0 and 130 becomes 100.
			progressBar.Value = percent < 0 ? 0 : percent > 100 ? 100 : percent;
		}

		public new void Show()
		{
			// Calling Show again on a visible form only repaints it.
			if (!Visible)
				base.Show();
			UpdateForm();
		}

		public void UpdateForm()
		{
			if (Visible)
				Refresh();
		}
	}
}
