/*
 * Adds a certificate to the current user's Root store only when the store lacks it. The method
 * returns true when the certificate was added and false when it was already present.
 */
namespace Solmeren.Tls.Client.Controllers
{
    using System;
    using System.Security.Cryptography.X509Certificates;

    public class InstallCertificateInRootCertificatesStoreController : IInstallCertificateInRootCertificatesStoreController
    {
        public const string CANT_INSTALL_CERT = "Nie można zarejestrować certyfikatu ";

        public bool InstallCertificateInRootCertificatesStore(X509Certificate2 cert)
        {
            X509Store store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);

            try
            {
                store.Open(OpenFlags.ReadWrite);

                // A duplicate skips the add and falls through to return false.
                if (!store.Certificates.Contains(cert))
                {
                    try
                    {
                        store.Add(cert);

                        return true;
                    }
                    catch(Exception ex)
                    {
                        // A failed Add is rethrown as a plain Exception. Its message is the Polish
                        // constant, the subject and the inner message on a new line.
                        throw new Exception(CANT_INSTALL_CERT + cert.Subject + "\r\n" + ex.Message);
                    }
                }
            }
            finally
            {
                // Close runs on every path, including the early return and any throw.
                store.Close();
            }

            return false;
        }

        public void Dispose()
        {
        }
    }
}
