/*
 * Builds the options page of the backstage view on first use and switches it to a named tab on
 * every call. The first call shows a wait form, resolves each options container from the
 * dependency-injection container and cross-links the editing and advanced containers so a change
 * in either reloads the other. It also re-raises two container events as this controller's own
 * events, so outside code can subscribe before any container exists.
 */
using Solmeren.WindowsForms.Splash;
using Legislator.BackstageViewControls.Controllers;
using Legislator.BackstageViewControls.ContainersControls;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Forms.Controllers;
using System;
using System.Windows.Forms;

namespace Legislator.BackstageViewControls.ContentControls
{
    public class OptionsContentControlController : IOptionsContentControlController
    {
        public IOptionsController OptionsController { get; }
        public IConfigFileControllerSingleton ConfigFileController { get; }
        public IMessageBoxControllerSingleton MessageBoxController { get; }

        /// <summary>
        /// Null until the first SelectTab; its null state decides whether SelectTab builds the page
        /// and shows the wait form.
        /// </summary>
        private OptionsRecentItemControl Control;

        /// <summary>
        /// Assigned during the first SelectTab and expose the same instances that are passed into
        /// the options page.
        /// </summary>
        public IEditOptionsContainerControl EditOptionsContainerControl { get; set; }
        public IAdvencedOptionsContainerControl AdvencedOptionsContainerControl { get; set; }

        /// <summary>
        /// Forwarded from the editing options container; outside code subscribes here because the
        /// container exists only after the first SelectTab.
        /// </summary>
        public event EventHandler DisableRemovingOrphansAndWidowsChanged;

        public event EventHandler ShowSignaturesForm;

        public OptionsContentControlController(IOptionsController optionsController, IConfigFileControllerSingleton configFileController, IMessageBoxControllerSingleton messageBoxController)
        {
            OptionsController = optionsController;
            ConfigFileController = configFileController;
            MessageBoxController = messageBoxController;
        }

        /// <summary>
        /// Builds the page once, and on every call refreshes the parent and selects the tab given
        /// by name.
        /// </summary>
        public void SelectTab(string name, Control parent)
        {
            // Captured before the try so the finally block hides the wait form only on the call
            // that showed it; if construction throws, Control stays null and the next call tries
            // again.
            bool isNull = Control.IsNull();
            try
            {
                if (isNull)
                {
                    WaitForm.Show("Ładowanie modułów opcji programu.\r\nProszę czekać...");
                    AdvencedOptionsContainerControl = DependencyInjectionController.Instance.GetInstance<IAdvencedOptionsContainerControl>();
                    // The lambda reads the event field when it fires, so subscribers added to
                    // ShowSignaturesForm later are still notified.
                    AdvencedOptionsContainerControl.ShowSignaturesForm += (sender, e) => ShowSignaturesForm?.Invoke(sender, e);
                    EditOptionsContainerControl = DependencyInjectionController.Instance.GetInstance<IEditOptionsContainerControl>();
                    EditOptionsContainerControl.DisableRemovingOrphansAndWidowsChanged += EditOptionsContainerControl_DisableRemovingOrphansAndWidowsChanged;
                    // Cross-reload: each container reloads its data when the other reports
                    // AdvencedOptionsChanged, so both containers must be resolved before either
                    // event can fire.
                    AdvencedOptionsContainerControl.AdvencedOptionsChanged += (sender, e) => EditOptionsContainerControl.LoadData();
                    EditOptionsContainerControl.AdvencedOptionsChanged += (sender, e) => AdvencedOptionsContainerControl.LoadData();
                    // The editing and advanced containers passed here are the instances wired
                    // above; every other container is resolved fresh and not kept by this
                    // controller.
                    Control = new OptionsRecentItemControl(OptionsController, 
                                                            DependencyInjectionController.Instance.GetInstance<IApplicationOptionsController>(),
                                                            DependencyInjectionController.Instance.GetInstance<ICommonOptionsContainerControl>(),
                                                            DependencyInjectionController.Instance.GetInstance<IActivationOptionsContainerControl>(),
                                                            EditOptionsContainerControl,
                                                            DependencyInjectionController.Instance.GetInstance<IFormattingOptionsContainerControl>(),
                                                            DependencyInjectionController.Instance.GetInstance<IAuthorsOptionsContainerControl>(),
                                                            DependencyInjectionController.Instance.GetInstance<IInstitutionOptionsContainerControl>(),
                                                            DependencyInjectionController.Instance.GetInstance<ISignOptionsContainerControl>(),
                                                            DependencyInjectionController.Instance.GetInstance<INetworkOptionsContainerControl>(),
                                                            DependencyInjectionController.Instance.GetInstance<IBeltetoOptionsContainerControl>(),
                                                            AdvencedOptionsContainerControl,
                                                            MessageBoxController,
                                                            DependencyInjectionController.Instance.GetInstance<IPluginsOptionsContainerControl>());
                    parent.Controls.Add(Control);
                }
                // Runs on every call, including the first, so the parent is redrawn before the
                // requested tab is selected.
                parent.Refresh();
                Control.SelectTab(name);
            }
            finally
            {
                if (isNull)
                    WaitForm.Hide();
            }
        }

        /// <summary>
        /// Re-raises with the original sender and arguments, so subscribers see the editing
        /// container as the source.
        /// </summary>
        private void EditOptionsContainerControl_DisableRemovingOrphansAndWidowsChanged(object sender, EventArgs e)
        {
            DisableRemovingOrphansAndWidowsChanged?.Invoke(sender, e);
        }
    }
}
