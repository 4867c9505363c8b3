/*
 * Adds a certificate to the current user's Root store unless the store already contains it,
 * returning true only when it was added and false when it was already present.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace Solmeren.Tsl.Client
{
    public interface IInstallCertificateInRootCertificatesStoreController : IDisposable
    {
        bool InstallCertificateInRootCertificatesStore(X509Certificate2 cert);
    }
}

namespace Solmeren.Tsl.Client.Controllers
{
    public class InstallCertificateInRootCertificatesStoreController : IInstallCertificateInRootCertificatesStoreController
    {
        public const string CANT_INSTALL_CERT = "Nie można zarejestrować certyfikatu ";

        public bool InstallCertificateInRootCertificatesStore(X509Certificate2 cert)
        {
            X509Store store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            try
            {
                // ReadWrite is needed for Add; a failure here is not wrapped, but the finally
                // block still closes the store.
                store.Open(OpenFlags.ReadWrite);
                if (!store.Certificates.Contains(cert))
                {
                    try
                    {
                        store.Add(cert);
                        return true;
                    }
                    catch (Exception e)
                    {
                        // The new exception carries only text: the constant, the subject, a line
                        // break and the original message, with no inner exception.
                        throw new Exception(CANT_INSTALL_CERT + cert.Subject + "\r\n" + e.Message);
                    }
                }
            }
            finally
            {
                store.Close();
            }
            return false;
        }

        public void Dispose()
        {
        }
    }
}
