/*
 * Wizard page with a button that asks for an archive package file and a label that shows the
 * chosen path. A click raises SelectFile to any subscribers and then requests input validation.
 * The presenter is created on load and writes the path back through FilePath.
 */
using System;
using System.Windows.Forms;
using Solmeren.OfficeMailbox.Forms.Properties;
using Solmeren.OfficeMailbox.Forms.Presentation.Controls;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;

namespace Solmeren.OfficeMailbox.Forms.Controls
{
    public partial class SelectArchivePackageFileControl : BaseWizardControl, ISelectArchivePackageFileControlView
    {



        private SelectArchivePackageFileControlPresenter presenter;

        public SelectArchivePackageFileControl()
        {
            InitializeComponent();
            // Clears the designer's placeholder caption, so no path is shown until one is
            // assigned.
            this.lblFilePath.Text = string.Empty;
        }


        #region ISelectArchivePackageFileControlView Members

        public string FilePath
        {
            // The path is kept only as the label's text. It reads as the empty string until
            // something is assigned.
            get { return this.lblFilePath.Text; }
            set { this.lblFilePath.Text = value; }
        }
        public event EventHandler<EventArgs> SelectFile;
        #endregion

        #region ControlEvents

        protected override void OnLoad(EventArgs e)
        {
            this.presenter = new SelectArchivePackageFileControlPresenter(this, GetMasterPresenter());
            base.OnLoad(e);
        }

        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            if (this.SelectFile != null)
            {
                this.SelectFile(this, EventArgs.Empty);
            }

            // Runs even when SelectFile has no subscribers, so validation is requested on every
            // click.
            this.OnValidateInput();
        }

        #endregion
    }
}
