/*
 * Extends the SecureBlackbox Windows certificate storage to also hold lists of certificate and CRL
 * files read from two folders. Both constructors set the library license key before anything else.
 */
using SBUtils;
using SBWinCertStorage;

namespace Solmeren.Security.Common
{
    public class PrivateCertStorage : TElWinCertStorage
    {
        public string[] CrlFiles { get; private set; }
        public string[] CertificateFiles { get; private set; }

        private readonly string key = "YOUR_SECUREBLACKBOX_LICENSE_KEY";

        /// <summary>
        /// Leaves both file lists empty rather than null, so callers can enumerate them without
        /// checks.
        /// </summary>
        public PrivateCertStorage()
        {
            __Global.SetLicenseKey(key);
            CrlFiles = new string[0];
            CertificateFiles = new string[0];
        }

        public PrivateCertStorage(string certificatesPath, string crlCertsPath)
        {
            __Global.SetLicenseKey(key);
            // Only this constructor points the storage at the local machine; the default one keeps
            // the base class's access type.
            AccessType = TSBStorageAccessType.atLocalMachine;
            // The certificate and CRL files are those the two folders hold; a missing folder
            // gives none.
            CertificateFiles = System.IO.Directory.Exists(certificatesPath) ? System.IO.Directory.GetFiles(certificatesPath) : new string[0];
            CrlFiles = System.IO.Directory.Exists(crlCertsPath) ? System.IO.Directory.GetFiles(crlCertsPath) : new string[0];
        }
    }
}
