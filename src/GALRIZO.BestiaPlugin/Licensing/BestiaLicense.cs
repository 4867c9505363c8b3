/*
 * Checks the Bestia plugin license through the plugin controller and keeps the details that the
 * check returns.
 */
namespace GALRIZO.BestiaPlugin.Licensing
{
    public class BestiaLicense : IBestiaLicense
    {
        public int Version { get; private set; }

        public System.DateTime ExpirationDate { get; private set; }

        public string TaxNumber { get; private set; }

        public int UserLimit { get; private set; }

        public string LicenseSerialNumber { get; set; }

        public BestiaLicense()
        {
        }

        public BestiaLicense(string keySerial)
            : this()
        {
            LicenseSerialNumber = keySerial;
        }

        /// <summary>
        /// Reads the plugin settings file from the controller's default configuration directory and
        /// validates LicenseKeyGeneral, or an empty string when that is null or empty, against the
        /// configured license type. Version, ExpirationDate, TaxNumber and UserLimit stay at their
        /// defaults until this has been called.
        /// </summary>
        public bool IsValid()
        {
            var controller = Plugin.ThisPlugin.GetPluginController();
            var pcfs = new GALRIZO.BestiaPlugin.Service.PluginConfigFileService(controller.GetDefaultConfigurationDirectory());
            var settings = pcfs.PluginSettings;
            string key = string.Empty;
            if (!string.IsNullOrEmpty(settings.LicenseKeyGeneral))
            {
                key = settings.LicenseKeyGeneral;
            }
            var lic = controller.ValidateLicenseKey(key, settings.LicenseTypeBestiaPlugin);

            // These are overwritten on every call, whether the license turns out valid or not.
            Version = lic.Version.ToInt();
            ExpirationDate = lic.ExpirationDate;
            TaxNumber = lic.TaxNumber;
            UserLimit = lic.UserLimit;

            return lic.IsValid;
        }
    }
}
