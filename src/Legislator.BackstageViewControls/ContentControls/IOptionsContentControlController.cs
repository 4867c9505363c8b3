/*
 * Contract for the options content controller, which gathers the options, config file and
 * message-box controllers plus the edit and advanced option containers, and selects a named tab in
 * a parent control. Its two events signal a change to orphan-and-widow removal and a request to
 * show the signatures form.
 */
using Legislator.BackstageViewControls.ContainersControls;
using Legislator.BackstageViewControls.Controllers;
using Legislator.Configuration.Controllers;
using Legislator.Forms.Controllers;
using System;
using System.Windows.Forms;

namespace Legislator.BackstageViewControls.ContentControls
{
    public interface IOptionsContentControlController
    {
        IOptionsController OptionsController { get; }
        IConfigFileControllerSingleton ConfigFileController { get; }
        IMessageBoxControllerSingleton MessageBoxController { get; }
        void SelectTab(string name, Control parent);
        IEditOptionsContainerControl EditOptionsContainerControl { get; }
        IAdvencedOptionsContainerControl AdvencedOptionsContainerControl { get; }

        event EventHandler DisableRemovingOrphansAndWidowsChanged;
        event EventHandler ShowSignaturesForm;
    }
}
