using System;
using System.Collections.Generic;

namespace Legislator.Configuration.Controllers
{
    /// <summary>
    /// Lets the user choose the configuration to work with.
    /// </summary>
    public interface IChooseConfigurationControllerSingleton:IDisposable
    {
        /// <summary>
        /// The selected item's configuration.
        /// </summary>
        Startup.IChooseConfigurationItem Selected { get; }

        /// <summary>
        /// Controller for the splash screen
        /// </summary>
        Startup.ISplashControllerSingleton SplashController { get; }

        /// <summary>
        /// Config file controller shared with the other screens and controllers.
        /// </summary>
        IConfigFileControllerSingleton ConfigFileController { get; }

        /// <summary>
        /// Controller for license key validation.
        /// </summary>
        Security.Controllers.ILicenseKeyValidatorControllerSingleton LicenseKeyValidatorController { get; }

        /// <summary>
        /// Returns the selected configuration.
        /// </summary>
        /// <returns>The selected configuration or null.</returns>
        Startup.IChooseConfigurationItem ChooseConfiguration();

        /// <summary>
        /// Returns the available configurations.
        /// </summary>
        /// <returns>List of configurations.</returns>
        List<Startup.IChooseConfigurationItem> GetConfigurations();
    }
}
