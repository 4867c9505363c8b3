/*
 * Describes a server license key and the sessions using it. The constructor starts UsedLicenses as
 * an empty list, so AvailableLicenses can take its count straight away. LoadStandardKey parses a
 * key through LicenseKeyInfo and copies its values onto this object only when the parsed key is
 * valid.
 */
using System;
using System.Collections.Generic;
using Omu.ValueInjecter;
using Legislator.Security.Models;

namespace Legislator.Server.Common.Model
{
    public class ServerLicenseInfo 
    {
        public string Key { get; set; }
        public int Version { get; set; }
        public bool IndefiniteKey { get; set; }
        public bool ExpiredKey { get; set; }
        public DateTime ExpirationDate { get; set; }
        public string TaxNumber { get; set; }
        public LicenseType Type { get; set; }
        public int UserLimit { get; set; }
        public bool IsValid { get; set; }
        public bool IsPlugin { get; set; }
        public string ExceptionText { get; set; }

        public ServerLicenseInfo()
        {
            UsedLicenses = new List<UsedServerLicense>();
        }

        public List<UsedServerLicense> UsedLicenses { get; set; }

        public int AvailableLicenses
        {
            // With UserLimit 10 and 3 used entries this gives 7. It turns negative when more
            // entries are listed than UserLimit allows.
            get { return UserLimit - UsedLicenses.Count; }
        }

        public void LoadStandardKey(string key)
        {
            var keyInfo = new LicenseKeyInfo(key, false);
            if (keyInfo.IsValid)
            {
                // StaticValueInjecter copies properties with matching names from keyInfo onto this
                // object. An invalid key leaves every property unchanged.
                StaticValueInjecter.InjectFrom(this, keyInfo);
            }
        }
    }
}
