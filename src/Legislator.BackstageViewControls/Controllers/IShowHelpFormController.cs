/*
 * Contract that shows the help form and exposes the help form controller.
 */
using Legislator.Forms.Controllers;

namespace Legislator.BackstageViewControls.Controllers
{
    public interface IShowHelpFormController
    {
        void ShowHelpForm();
        IHelpFormControllerSingleton HelpFormController { get; }
    }
}
