/*
 * Dialog that edits an attachment's title and number in place: the item constructor loads both
 * into the editors, and the OK button's click handler writes them back to that same object before
 * the dialog closes.
 */
using Solmeren.OfficeMailbox.Providers.LegalActs;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using System;
using System.Windows.Forms;

namespace Solmeren.OfficeMailbox.Forms.LegalActsProviders
{
    public partial class AttachmentTitleForm : Form
    {
        public AttachmentTitleForm()
        {
            InitializeComponent();
        }

        public AttachmentTitleForm(ILegalActFileInfo myItem) : this()
        {
            this.myItem = myItem;
            textEdit1.Text = myItem.AttachmentTitle;
            // The number editor keeps its default 0 to 100 range, so a larger value throws here.
            numericUpDown1.Value = myItem.AttachmentNr;
        }
        ILegalActFileInfo myItem;
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            myItem.AttachmentTitle = textEdit1.Text;
            myItem.AttachmentNr = (int)numericUpDown1.Value;
        }
    }
}
