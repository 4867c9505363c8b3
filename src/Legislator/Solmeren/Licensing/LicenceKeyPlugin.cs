/*
 * Key builder for the plugin template, checked with the TCP-style checksum instead of Raw.
 * CreateKey adds the same five elements in the same order as the application key, and this class
 * does not override IsCorrectLicenceType.
 */
using System;

namespace Solmeren.Licensing
{
    public class LicenceKeyPlugin : LicenseKey
    {
        public LicenceKeyPlugin()
        {
            
            licenseTemplate = LicenseKey.TEMPLATE_PLUGIN;
            elementsNumber = GetElementsNumber(licenseTemplate);
            checksumAlgorithmType = ChecksumTypes.TCP;
        }
        /// <summary>
        /// Tworzony klucz starszej wersji i 2.0.
        /// Nie posiada getter bo z niego nie korzystam.
        /// </summary>
        public string CreateKey(int version, string taxNumber, System.DateTime expirationDate, int type, int userLimit)
        {
            AddElementVersion(version);
            AddElementTaxNumber(taxNumber);
            AddElementDate(expirationDate);
            AddElementType(type);
            AddElementUserLimit(userLimit);

            return CreateKey();
        }
    }
}
