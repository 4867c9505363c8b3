/*
 * Checks a license serial and exposes the details read from the key. IsValid fills Version,
 * ExpirationDate, TaxNumber and UserLimit, so those hold default values until it has run once.
 */
namespace GALRIZO.BestiaPlugin.WordAddIn.Services {
    using Solmeren.Licensing;
    using GALRIZO.BestiaPlugin.Service;
    using GALRIZO.BestiaPlugin.Licensing;
    using System;

    public class WordAddInBestiaLicense : IBestiaLicense {
        private LicenseKey licenseKey;
        public WordAddInBestiaLicense() {
            // 064 reads its key tables from a resource that is not in this build, so the key reader cannot be made;
            // then no key is valid (IsValid refuses every key) instead of the add-in failing.
            try {
                this.licenseKey = new LicenceKeyApp();
            } catch (TypeInitializationException) {
                this.licenseKey = null;
            }
        }
        /// <summary>
        /// Chains to the parameterless constructor so the key reader exists before the serial is
        /// stored.
        /// </summary>
        public WordAddInBestiaLicense(string keySerial):this() {
            this.LicenseSerialNumber = keySerial;
        }
        public int Version { get; private set; }
        public DateTime ExpirationDate { get; private set; }
        public string TaxNumber { get; private set; }
        public int UserLimit { get; private set; }

        public string LicenseSerialNumber { get; set; }

        /// <summary>
        /// A key passes only if the reader accepts it, its type is 1 or 10, the configured tax
        /// number matches the key's, and it has not expired. Tax numbers are compared ignoring
        /// case, hyphens and outer spaces, so " 123-456-78 " matches "12345678".
        /// </summary>
        public bool IsValid() {
            if (licenseKey == null) {
                return false;
            }
            bool isValid = licenseKey.IsValid(this.LicenseSerialNumber);
            // Key details are read even when the serial is rejected, so they are set whatever the
            // result.
            this.Version = licenseKey.GetVersion();
            this.ExpirationDate = licenseKey.GetExpirationDate();
            this.TaxNumber = licenseKey.GetTaxNumber();
            this.UserLimit = licenseKey.GetLicenceLimit();
            var licenseType = licenseKey.GetLicenceType();
            if (isValid) {
                isValid = false;
                if (licenseType == 10 || licenseType == 1) {
                    var sprTaxnumber = new GALRIZO.BestiaPlugin.WordAddIn.Services.ConfigLegislator.LegislatorPathService().GetTaxNumber();
                    if (sprTaxnumber != null && sprTaxnumber.ToLower().Replace("-", String.Empty).Trim().Equals(this.TaxNumber.ToLower().Replace("-", String.Empty).Trim())) {
                        // Expiry is compared with local time, so a key whose date is now or
                        // earlier fails.
                        if (this.ExpirationDate > DateTime.Now) {
                            isValid = true;
                        }
                    }
                }
            }
            return isValid;
        }
    }
}
