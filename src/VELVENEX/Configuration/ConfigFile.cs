using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Legislator.DependencyInjection;

namespace VELVENEX.Configuration
{
    /// <summary>
    /// The editor's configuration as the licence validator reads it: the configuration file of 017 (Legislator.Data.conf,
    /// through its controller in the dependency injection container) and its log.
    /// </summary>
    public static class ConfigFile
    {
        private static IConfigFileControllerSingleton Controller => DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();

        /// <summary>The institution marked as the main one (else the first).</summary>
        public static InstitutionData GetMainInstitutionData() => Controller.ConfigFile.Institutions.GetDefault();

        public static string GetPremiumLicenseCode() => Controller.ConfigFile.PremiumKey.Key;

        public static void Log(string message) => DependencyInjectionController.Instance.GetInstance<ILogFileControllerSingleton>().Log(message);
    }
}
