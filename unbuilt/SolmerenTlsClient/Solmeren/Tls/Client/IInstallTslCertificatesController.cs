namespace Solmeren.Tls.Client
{
    using Solmeren.Tls.Client.Model;
    using System;
    using System.Collections.Generic;
    using System.Security.Cryptography.X509Certificates;

    public interface IInstallTslCertificatesController : IDisposable
    {
        /// <summary>
        /// Metoda instalująca certyfikaty z listy TSL (Trust Service Status List) w magazynie certyfikatów Root, aby metoda X509.Verify mogła prawidłowo zbudować tzw. łańcuch zaufania nawet, gdy nie ma połączenia z siecią internetową nie może wykonać prawidłowo sprawdzenia list odwołania (CRL - czyli Certificate Revocation List)
        /// </summary>
        /// <param name="tslCertificates">Certyfikaty z listy TSL do zainstalowania</param>
        bool InstallTslCertificates(List<TslCertificate> tslCertificates);
    }
}
