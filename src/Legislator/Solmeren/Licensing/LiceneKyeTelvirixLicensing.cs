/*
 * Key type whose constructor sets only the license template it is given.
 */
namespace Solmeren.Licensing
{
    public class LiceneKyeTelvirixLicensing : LicenseKey
    {
        public LiceneKyeTelvirixLicensing(string templete) {


            licenseTemplate = templete;
        }
    }
}
