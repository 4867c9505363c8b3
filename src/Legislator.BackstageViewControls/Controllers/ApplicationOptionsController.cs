/*
 * Implements IApplicationOptionsController with only an empty parameterless constructor, so it
 * keeps no state and adds no members.
 */
namespace Legislator.BackstageViewControls.Controllers
{
    using Solmeren.Core.UI.Views;
    using Legislator.BackstageViewControls.ApplicationOptionsControls;
    using Legislator.Configuration.Controllers;
    using System.Windows.Forms;

    public class ApplicationOptionsController : IApplicationOptionsController
    {
        public ApplicationOptionsController()
        {
        }
    }
}
