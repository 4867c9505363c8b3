using System.Collections.Generic;

namespace Legislator.Startup
{
    /// <summary>
    /// The start of the program: asks which configuration to work with when there are several.
    /// </summary>
    public interface ISplashControllerSingleton
    {
        /// <summary>
        /// Returns the chosen configuration, or null when the user cancels.
        /// </summary>
        IChooseConfigurationItem ChooseConfiguration(List<IChooseConfigurationItem> configurations, IChooseConfigurationItem selected);
    }
}
