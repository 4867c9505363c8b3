/*
 * Shows the withdrawal wizard control as a modal dialog. The constructor passes the presenter and
 * preselected attachments to the control and listens for its OK and Cancel events. On OK the
 * chosen acts and the tree selection are copied into the public fields before the dialog closes
 * with DialogResult.OK, so callers read them after ShowDialog returns.
 */
using Solmeren.OfficeMailbox.Forms.Controls;
using Solmeren.OfficeMailbox.Forms.Presentation;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Solmeren.OfficeMailbox.Forms.Submission
{
    public partial class LegalActInfoWithdrawForm : Form
    {
        public List<ILegalActInfo> actsToWithdraw;
        public List<RequestAttachment> actsSelectedOnTree;

        public LegalActInfoWithdrawForm(IMasterPresenter presenter, List<RequestAttachment> selectedActs)
        {
            InitializeComponent();
            
            legalActToWithdrawControl.Initialize(presenter, selectedActs);
            legalActToWithdrawControl.OkClick += legalActToWithdrawControl_OkClick;
            legalActToWithdrawControl.CancelClick += legalActToWithdrawControl_CancelClick;
        }

        private void legalActToWithdrawControl_CancelClick(object sender, EventArgs e)
        {
            // On cancel both public lists keep what they held, which is null if OK was never
            // clicked.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void legalActToWithdrawControl_OkClick(object sender, EventArgs e)
        {
            actsToWithdraw = legalActToWithdrawControl.GetSelectedAct();
            actsSelectedOnTree = legalActToWithdrawControl.GetSelectedActOnTree();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void LegalActInfoWithdrawForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every way the form closes, the title-bar button included, so the control is
            // closed together with the form.
            legalActToWithdrawControl.Close();
        }
    }
}
