/*
 * An XtraForm that, on its first activation, brings the top-level window whose caption equals its
 * own text to the foreground, and hides the shared wait form on every activation.
 */
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using Solmeren.WindowsForms.Splash;


namespace DevExpress.XtraEditors
{
	public class TopMostForm : XtraForm
	{
		private bool IsFirst = true;
		protected override void OnActivated(System.EventArgs e)
		{
			base.OnActivated(e);
			if (this.IsFirst)
			{
				try
				{
					var hWnd = Solmeren.Win32.FindWindow(null, this.Text);
					if (hWnd != System.IntPtr.Zero)
					{
						Solmeren.Win32.SetForegroundWindow(hWnd);
					}
				}
				catch { }
				// The flag is cleared even when the lookup throws, so the foreground attempt runs
				// at most once per instance.
				this.IsFirst = false;
			}
			WaitForm.Hide();
		}
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// TopMostForm
			// 
			this.ClientSize = new System.Drawing.Size(400, 141);
			this.Name = "TopMostForm";
			this.ResumeLayout(false);

		}

		public bool IsShown()
		{
			// Counts all open forms, not just this instance, so it returns true whenever any
			// TopMostForm, including this one, is open.
			return Application.OpenForms.OfType<TopMostForm>().Count() > 0;
		}
	}
}
