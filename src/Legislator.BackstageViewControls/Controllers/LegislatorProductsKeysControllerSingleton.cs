using Legislator.Configuration.Controllers;

namespace Legislator.BackstageViewControls.Controllers
{
    /// <summary>
    /// The editions the configuration's keys open. The keys are checked by the licence validator
    /// when the start page reads the licence (StartupControllerSingleton.GetLicenseInfo); a key
    /// that was not found valid leaves the free edition.
    /// </summary>
    public class LegislatorProductsKeysControllerSingleton : ILegislatorProductsKeysControllerSingleton
    {
        public LegislatorProductsKeysControllerSingleton(IConfigFileControllerSingleton configFileController)
        {
            ConfigFileController = configFileController;
        }

        public IConfigFileControllerSingleton ConfigFileController { get; }

        public bool IsFreeVersion => !ConfigFileController.ConfigFile.StandardKey.Valid();
    }
}
