using Solmeren.Common.Cryptography;

namespace Solmeren.OfficeMailbox.Services
{
    /// <summary>
    /// The mailbox login: the office (journal) the user works for, the login and the password as the
    /// configuration keeps it, encrypted by CryptographyProvider. Password is that password decrypted.
    /// </summary>
    public class ServiceAuthorizationData : IServiceAuthorizationData
    {
        public ServiceAuthorizationData(string systemOfficeName, string login, string encryptedPassword)
        {
            SystemOfficeName = systemOfficeName;
            Login = login;
            EncryptedPassword = encryptedPassword;
        }

        public string SystemOfficeName { get; private set; }

        public string Login { get; private set; }

        public string EncryptedPassword { get; private set; }

        public string Password
        {
            get { return CryptographyProvider.Decrypt(EncryptedPassword); }
        }

        public string OfficeName
        {
            get { return SystemOfficeName; }
        }

        /// <summary>
        /// The service address; when empty the clients take the address of their configuration.
        /// </summary>
        public string Url { get; set; }
    }
}
