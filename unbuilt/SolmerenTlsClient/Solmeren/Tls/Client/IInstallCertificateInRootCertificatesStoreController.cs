namespace Solmeren.Tls.Client
{
    using System;
    using System.Security.Cryptography.X509Certificates;

    public interface IInstallCertificateInRootCertificatesStoreController : IDisposable
    {
        /// <summary>
        /// Metoda instalująca certyfikat w magazynie certyfikatów Root, aby metoda X509.Verify mogła prawidłowo zbudować tzw. łańcuch zaufania nawet, gdy nie ma połączenia z siecią internetową oraz nie może wykonać prawidłowo sprawdzenia list odwołania (CRL - czyli Certificate Revocation List)
        /// </summary>
        /// <param name="cert">Certyfikat do zainstalowania</param>
        bool InstallCertificateInRootCertificatesStore(X509Certificate2 cert);
    }
}
