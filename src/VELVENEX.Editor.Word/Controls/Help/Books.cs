/*
 * Help panel that adds nothing to HelpControlBase's scrollable button list; its designer setup
 * only creates an empty component container and sets font-based scaling.
 */
namespace VELVENEX.Editor.Word.Controls.Help
{
    public class Books : HelpControlBase
	{
		private System.ComponentModel.IContainer components;

		public Books()
		{
			InitializeComponent();
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
