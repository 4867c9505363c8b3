using System;
using Legislator.BackstageViewControls.Models;
using Legislator.Configuration.Controllers;

namespace Legislator.BackstageViewControls.Controllers
{
    /// <summary>
    /// The user shown at the top of the backstage: the name from the options (or Office's, or the
    /// login name) and the Windows login and domain.
    /// </summary>
    public class GetWindowsUserProfileController : IGetWindowsUserProfileController
    {
        public GetWindowsUserProfileController(IConfigFileControllerSingleton configFileController)
        {
            ConfigFileController = configFileController;
        }

        public IConfigFileControllerSingleton ConfigFileController { get; }

        public IWindowsUserProfile GetWindowsUserProfile()
        {
            return new WindowsUserProfile
            {
                DisplayName = ConfigFileController.ConfigFile.EditorSettings.GetUserName(),
                UserName = Environment.UserName,
                DomainName = Environment.UserDomainName,
                EmailAddress = string.Empty
            };
        }

        public void Dispose()
        {
        }
    }
}
