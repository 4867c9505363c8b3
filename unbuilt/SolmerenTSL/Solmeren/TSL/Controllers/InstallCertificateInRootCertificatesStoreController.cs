/*
 * Adds a certificate to the current user's Root store and returns true only when it was newly
 * added; false means an equal certificate was already there.
 */
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace Solmeren.TSL.Controllers
{
    public interface IInstallCertificateInRootCertificatesStoreController : IDisposable
    {
        bool InstallCertificateInRootCertificatesStore(X509Certificate2 cert);
    }
    public class InstallCertificateInRootCertificatesStoreController : IInstallCertificateInRootCertificatesStoreController
    {
        public void Dispose()
        {

        }
        public const string CANT_INSTALL_CERT = "Nie można zarejestrować certyfikatu ";
        public bool InstallCertificateInRootCertificatesStore(X509Certificate2 cert)
        {
            StoreName storeName = StoreName.Root;
            X509Store store = new X509Store(storeName, StoreLocation.CurrentUser);
            try
            {
                store.Open(OpenFlags.ReadWrite);
                // This check keeps repeated calls from writing the same certificate twice.
                if (!store.Certificates.Contains(cert))
                {
                    try
                    {
                        store.Add(cert);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // Rethrows as a plain Exception whose message joins the prefix, the
                        // subject and the original message; the original exception is not attached
                        // as the inner one.
                        throw new Exception(CANT_INSTALL_CERT + cert.Subject
                            + "\r\n" + ex.Message);
                    }
                }
            }
            finally
            {
                // Runs after a return or a throw too, so the store is closed on every path.
                store.Close();
            }
            return false;
        }
    }
}
