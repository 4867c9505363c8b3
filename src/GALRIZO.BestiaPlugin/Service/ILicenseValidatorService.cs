/*
 * License check; the plugin type defaults to LicencePluginTypeBestia.Budged.
 */
namespace GALRIZO.BestiaPlugin.Service
{
    public interface ILicenseValidatorService
    {
        bool IsRegister(LicencePluginTypeBestia pluginType = LicencePluginTypeBestia.Budged);
    }
}
