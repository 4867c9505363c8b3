using SBUtils;
using SBWinCertStorage;

namespace Solmeren.Security.Common
{
    /// <summary>
    /// A Windows certificate store that registers the SecureBlackbox license key on every
    /// construction, before the store is used.
    /// </summary>
    public class PrivateCertStorage : TElWinCertStorage
    {
        public string[] CrlFiles { get; private set; }
        public string[] CertificateFiles { get; private set; }

        private readonly string key = "YOUR_SECUREBLACKBOX_LICENSE_KEY";

        public PrivateCertStorage()
        {
            __Global.SetLicenseKey(key);
        }

        public PrivateCertStorage(string certificatesPath, string crlCertsPath)
        {
            __Global.SetLicenseKey(key);
            // Reads the local machine store instead of the current user's store.
            AccessType = TSBStorageAccessType.atLocalMachine;
        }
    }
}
