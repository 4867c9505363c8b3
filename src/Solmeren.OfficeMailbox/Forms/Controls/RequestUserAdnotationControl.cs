/*
 * Wizard page that holds free-text notes for the request and pushes every edit to its presenter.
 * The presenter is built in OnLoad from this view and the master presenter. Until then, the change
 * handler ignores edits, so text set before load is held only in the memo editor.
 */
using System;
using System.Windows.Forms;
using Solmeren.OfficeMailbox.Forms.Presentation.Controls;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;
using Solmeren.OfficeMailbox.Request;
using Solmeren.Common.Interfeces;
using Solmeren.OfficeMailbox.Services.Models;

namespace Solmeren.OfficeMailbox.Forms.Controls
{
    public partial class RequestUserAdnotationControl : BaseWizardControl, IRequestUserAdnotationControlView
    {
        private RequestUserAdnotationControlPresenter presenter;

        public RequestUserAdnotationControl()
        {
            InitializeComponent();
        }

        #region IRequestUserAdnotationControlView Members


        public string UserAddnotation
        {
            get { return txtUserAdnotation.Text; }
            set { txtUserAdnotation.Text = value; }
        }

        #endregion
        #region ControlEvents

        protected override void OnLoad(EventArgs e)
        {
            // Created before base.OnLoad runs, so the presenter already exists when the base
            // class's load logic executes.
            presenter = new RequestUserAdnotationControlPresenter(this, GetMasterPresenter());
            base.OnLoad(e);
        }

        #endregion

        private void txtUserAdnotation_EditValueChanged(object sender, EventArgs e)
        {
            // Edits raised before OnLoad, such as ones from setting the text early, are skipped
            // rather than throwing on a null presenter.
            if (presenter == null) return;
            presenter.UserAdnotation = UserAddnotation;
            
        }
    }
}
