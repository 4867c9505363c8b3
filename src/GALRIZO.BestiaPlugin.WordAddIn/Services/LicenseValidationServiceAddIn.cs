/*
 * Answers whether the plugin is registered by checking the serial given at construction against
 * the add-in license rules. Each IsRegister call builds a fresh validation service and runs the
 * check again.
 */
namespace GALRIZO.BestiaPlugin.WordAddIn.Services {
    using GALRIZO.BestiaPlugin.CommonServices;
    using GALRIZO.BestiaPlugin.Model;
    using GALRIZO.BestiaPlugin.Service;

    public class LicenseValidationServiceAddIn : ILicenseValidatorService {
        GALRIZO.BestiaPlugin.Licensing.IBestiaLicense bestialicenseValidator;
        public LicenseValidationServiceAddIn(string key) {
            bestialicenseValidator = new WordAddInBestiaLicense(key);
        }

        public bool IsRegister(LicencePluginTypeBestia pluginType) {
            return new LicenseValidationService().GetValidationModel(bestialicenseValidator,pluginType).IsValid;
        }
    }
}
