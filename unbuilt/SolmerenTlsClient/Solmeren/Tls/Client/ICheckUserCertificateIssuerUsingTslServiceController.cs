namespace Solmeren.Tls.Client
{
    using System;
    using System.Security.Cryptography.X509Certificates;

    public interface ICheckUserCertificateIssuerUsingTslServiceController : IDisposable
    {
        /// <summary>
        /// Metoda sprawdza czy do podanego certyfikatu wystawany był certyfikat zgodny z listą TSL (aktualna lista dostępna na stronie https://ec.europa.eu/information_society/policy/esignature/trusted-list/tl-mp.xml).
        /// </summary>
        /// <param name="cert">Certyfikat do sprawdzenia czy posiada odpowiedni certyfikat wystawco (CA)</param>
        bool CheckUserCertificateIssuerUsingTslService(X509Certificate2 cert);
    }
}
