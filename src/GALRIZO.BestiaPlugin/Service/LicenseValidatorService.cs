/*
 * Checks whether the plugin licence key, read from the plugin config file in the controller's
 * default configuration directory, validates through the editor controller; any exception counts
 * as not registered.
 */
using VELVENEX.Editor.Plugins.Core.API;

namespace GALRIZO.BestiaPlugin.Service
{
    public class LicenseValidatorService : ILicenseValidatorService
    {
        /// <summary>
        /// Returns the validation result's IsValid; an exception from creating the controller,
        /// reading settings or validating is swallowed and gives false.
        /// </summary>
        public bool IsRegister(LicencePluginTypeBestia pluginType)
        {
            try
            {
                IController controller = LegislatorController.CreatePluginController();
                PluginConfigFileService svc = new PluginConfigFileService(controller.GetDefaultConfigurationDirectory());
                var settings = svc.PluginSettings;
                var licenceKeyForPlugin = settings.GetLicenceKeyForPlugin();
                var licenceKeyValidationResult = controller.ValidateLicenseKey(licenceKeyForPlugin, settings.LicenseTypeBestiaPlugin);

                return licenceKeyValidationResult.IsValid;
            }
            catch
            {
                // ignored
            }

            return false;
        }
    }
}
