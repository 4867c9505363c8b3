/*
 * Key builder for the standard application template, checked with the Raw checksum. The
 * constructor sets the template, its element count and the checksum type before any element is
 * added. CreateKey adds version, tax number, expiration date, type and user limit in that order,
 * then returns what the base CreateKey builds from them.
 */
namespace Solmeren.Licensing
{
    public class LicenceKeyApp : LicenseKey
    {
        public LicenceKeyApp()
        {

            licenseTemplate = LicenseKey.TEMPLATE_STANDARD_APP;
            elementsNumber = GetElementsNumber(licenseTemplate);
            checksumAlgorithmType = ChecksumTypes.Raw;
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

        public override bool IsCorrectLicenceType()
        {
            // Only licence type 1 counts as correct here.
            if (GetLicenceType() == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
