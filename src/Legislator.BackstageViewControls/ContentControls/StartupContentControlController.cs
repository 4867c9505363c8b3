/*
 * Builds the startup backstage control lazily on the first SelectTab call, resolving its
 * dependencies from the DependencyInjectionController container. It relays seven events from the
 * startup controller singleton through identically named events of its own. ParentControl must be
 * set before that first call, because the new control is added to it. Later calls only switch tabs
 * on the existing control.
 */
using System;
using System.Windows.Forms;
using Legislator.BackstageViewControls.Controllers;
using Legislator.BackstageViewControls.ContainersControls;
using Legislator.Forms.Controllers;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;

namespace Legislator.BackstageViewControls.ContentControls
{
    public class StartupContentControlController : IStartupContentControlController
    {
        /// <summary>
        /// Must be assigned before the first SelectTab. CreateControl adds the new control here and
        /// fails if this is null.
        /// </summary>
        public Control ParentControl { get; set; }
        private StartupRecentItemControl Control;

        public event EventHandler OpenActivationOptionsTab;
        public event EventHandler OpenInstitutionOptionsTab;

        public event EventHandler BrowseItemClick;
        public event EventHandler NewEmptyItemClick;
        public event EventHandler SollalorItemClick;
        public event EventHandler BeltetoItemClick;
        public event EventHandler MineroItemClick;
        public const string PERSONALIZATION_OPTIONS = "personalizationTabItem";

        /// <summary>
        /// Any value assigned here before the first SelectTab is replaced by the container lookup
        /// in CreateControl.
        /// </summary>
        public IStartupControllerSingleton StartupController { get; set; }
        public IOptionsContentControlController OptionsControlController { get; set; }


        #region Publiczne interfejsy

        public StartupContentControlController()
        {

        }

        /// <summary>
        /// With a null or empty name the control is only created (or kept) and no tab change
        /// happens; otherwise the name is passed to the control's SelectTab.
        /// </summary>
        public void SelectTab(string name = null)
        {
            CreateControl();
            if (name.IsNotNullOrEmpty())
            {
                Control.SelectTab(name);
            }
        }

        #endregion
        #region Metody prywatne


        private void CreateControl()
        {
            // This guard makes the lookups, the event wiring and the control creation happen once.
            // Without it, every call would add another set of relays and another control to
            // ParentControl.
            if (this.Control.IsNull())
            {
                this.StartupController = DependencyInjectionController.Instance.GetInstance<IStartupControllerSingleton>();
                this.OptionsControlController = DependencyInjectionController.Instance.GetInstance<IOptionsContentControlController>();

                // Each relay reads this controller's event field at the moment the event is
                // raised. Handlers attached after creation are therefore still reached, and the
                // null check skips the call when nobody is subscribed. The original sender is
                // passed through unchanged.
                StartupController.MineroItemClick += (sender, e) =>
                {
                    if (MineroItemClick.IsNotNull())
                    {
                        MineroItemClick(sender, e);
                    }
                };

                StartupController.BeltetoItemClick += (sender, e) =>
                {
                    if (BeltetoItemClick.IsNotNull())
                    {
                        BeltetoItemClick(sender, e);
                    }
                };

                StartupController.SollalorItemClick += (sender, e) =>
                {
                    if (SollalorItemClick.IsNotNull())
                    {
                        SollalorItemClick(sender, e);
                    }
                };

                StartupController.NewEmptyItemClick += (sender, e) =>
                {
                    if (NewEmptyItemClick.IsNotNull())
                    {
                        NewEmptyItemClick(sender, e);
                    }
                };

                StartupController.BrowseItemClick += (sender, e) =>
                {
                    if (BrowseItemClick.IsNotNull())
                    {
                        BrowseItemClick(sender, e);
                    }
                };

                StartupController.OpenInstitutionOptionsTab += (sender, e) =>
                {
                    if (OpenInstitutionOptionsTab.IsNotNull())
                    {
                        OpenInstitutionOptionsTab(sender, e);
                    }
                };

                StartupController.OpenActivationOptionsTab += (sender, e) =>
                {
                    if (OpenActivationOptionsTab.IsNotNull())
                    {
                        OpenActivationOptionsTab(sender, e);
                    }
                };

                // The same OptionsControlController instance resolved above is handed to the
                // control, so the property and the control refer to one object.
                Control = new StartupRecentItemControl(
                    StartupController,
                    DependencyInjectionController.Instance.GetInstance<IFixWebBrowserControllerSingleton>(),
                    DependencyInjectionController.Instance.GetInstance<ITemplatesControllerSingleton>(),
                    DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>(),
                    DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>(),
                    DependencyInjectionController.Instance.GetInstance<IPersonalizationOptionsContainerControl>(),
                    OptionsControlController,
                    DependencyInjectionController.Instance.GetInstance<IShowNotificationsListFormController>(),
                    DependencyInjectionController.Instance.GetInstance<IShowHelpFormController>(),
                    DependencyInjectionController.Instance.GetInstance<ISendNotificationController>(),
                    DependencyInjectionController.Instance.GetInstance<ITemplateFilesControllerSingleton>(),
                    DependencyInjectionController.Instance.GetInstance<IShowFaqFormController>());

                // Control is already assigned at this point. If this Add throws, for example
                // because ParentControl is null, later calls will not retry the creation.
                ParentControl.Controls.Add(Control);
            }
        }

        #endregion
    }
}
