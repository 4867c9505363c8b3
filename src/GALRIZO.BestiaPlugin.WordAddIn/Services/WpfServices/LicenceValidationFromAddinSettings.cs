/*
 * Builds a license validator from the general license key stored in the Word add-in's plugin
 * settings.
 */
using GALRIZO.BestiaPlugin.Service;

namespace GALRIZO.BestiaPlugin.WordAddIn.Services.WpfServices
{
    public class LicenceValidationFromAddinSettings
    {
        /// <summary>
        /// Settings are read again on every call, so each validator reflects the key stored at that
        /// moment.
        /// </summary>
        public ILicenseValidatorService GetLicenceValidator()
        {
            var wordConfigService = new WordAddInConfigurationServiceImp();
            var configService = new PluginConfigFileService(wordConfigService.GetDefaultConfigurationDirectory());
            var licenceValidatorService = new LicenseValidationServiceAddIn(configService.PluginSettings.LicenseKeyGeneral);
            return licenceValidatorService;
        }
    }
}
