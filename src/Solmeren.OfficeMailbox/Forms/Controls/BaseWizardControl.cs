/*
 * Base user control for pages shown inside a request wizard. It raises IsValid and ValidateInput
 * so a host can follow a page's validity and input checks, and it shows Yes/No, error and info
 * dialogs. It finds its host objects by walking the Parent chain upward. When WizardStyle is
 * WizardAero, loading takes the background color from the enclosing NavigationWizard, so the
 * control must already sit inside one by then.
 */
using Solmeren.Common.Interfeces;
using Solmeren.OfficeMailbox.Forms.Presentation;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Solmeren.OfficeMailbox.Forms.Controls
{
    public class BaseWizardControl : XtraUserControl, IBaseRequestControl
    {
        /// <summary>
        /// Raised by OnValidate with the flag wrapped in EventArgs&lt;bool&gt;; nothing is raised
        /// when no handler is attached.
        /// </summary>
        public event EventHandler<EventArgs<bool>> IsValid;
        /// <summary>
        /// Raised by OnValidateInput, which derived controls call.
        /// </summary>
        public event EventHandler<EventArgs> ValidateInput;

        /// <summary>
        /// Must be set before the control loads; only WizardAero changes its appearance.
        /// </summary>
        public WizardStyle WizardStyle { get; set; }

        private IContainer components = null;

        public BaseWizardControl()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (WizardStyle == WizardStyle.WizardAero)
            {
                // Turns off the shared default look so this control can use its own colors,
                // matched to the wizard's navigation panel.
                LookAndFeel.UseDefaultLookAndFeel = false;
                BackColor = GetWizard().NavigationPanelBackColor;
                Appearance.BackColor = GetWizard().NavigationPanelBackColor;
            }
        }

        public void OnValidate(bool isValid)
        {
            if (IsValid != null)
                IsValid(this, new EventArgs<bool>(isValid));
        }

        protected virtual void OnValidateInput()
        {
            if (ValidateInput != null)
                ValidateInput(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns the user's choice, Yes or No.
        /// </summary>
        public DialogResult ShowQuestion(string message)
        {
            return DevExpress.XtraEditors.BetterDialog.ShowDialog(message,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public void ShowErrorMessage(string message)
        {
            DevExpress.XtraEditors.BetterDialog.ShowDialog(message,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ShowInfoMessage(string message)
        {
            DevExpress.XtraEditors.BetterDialog.ShowDialog(message,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Returns the Presenter of the nearest RequestWizardForm above this control, or null when
        /// there is none, as before the control is placed on a form.
        /// </summary>
        protected IMasterPresenter GetMasterPresenter()
        {
            Control parent = Parent;
            while (parent != null)
            {
                if (parent is RequestWizardForm)
                    return ((RequestWizardForm)parent).Presenter;
                parent = parent.Parent;
            }
            return null;
        }

        internal RequestWizardForm GetWizardForm()
        {
            Control parent = Parent;
            while (parent != null)
            {
                if (parent is RequestWizardForm)
                    return ((RequestWizardForm)parent);
                parent = parent.Parent;
            }
            return null;
        }

        /// <summary>
        /// Uses the same upward walk, stopping at the nearest NavigationWizard; GetWizardForm and
        /// GetWizardPage do the same for their own types.
        /// </summary>
        protected NavigationWizard GetWizard()
        {
            Control parent = Parent;
            while (parent != null)
            {
                if (parent is NavigationWizard)
                    return ((NavigationWizard)parent);
                parent = parent.Parent;
            }
            return null;
        }

        protected WizardPage GetWizardPage()
        {
            Control parent = Parent;
            while (parent != null)
            {
                if (parent is WizardPage)
                    return ((WizardPage)parent);
                parent = parent.Parent;
            }
            return null;
        }

        /// <summary>
        /// The components container is disposed only on an explicit dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
