/*
 * Holds the configuration-file controller handed to it at construction, on a ConfigFileController
 * member inherited from its base class, and adds no behaviour of its own.
 */
namespace Legislator.BackstageViewControls.Controllers
{
    using Solmeren.Core.UI.Views;
    using Legislator.BackstageViewControls.AccountControls;
    using Legislator.BackstageViewControls.ApplicationOptionsControls;
    using Legislator.Configuration.Controllers;
    using System.Windows.Forms;

    public class AccountController : LegislatorContentControlControllerBase, IAccountController
    {
        #region Public Constructors

        public AccountController(IConfigFileControllerSingleton configFileController)
        {
            this.ConfigFileController = configFileController;
        }

        #endregion Public Constructors
    }
}
