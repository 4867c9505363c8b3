/*
 * Installs into the trusted Root store each certificate from the given trust-list entries whose
 * basic constraints mark it as a certificate authority, using a fresh store controller for each
 * certificate.
 */
namespace Solmeren.Tls.Client.Controllers
{
    using Solmeren.Tls.Client.Model;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Cryptography.X509Certificates;

    public class InstallTslCertificatesController : IInstallTslCertificatesController
    {
        /// <summary>
        /// Returns true whether or not anything was installed, and a null or empty list installs
        /// nothing. Certificates that have no basic constraints extension are skipped.
        /// </summary>
        public bool InstallTslCertificates(List<TslCertificate> tslCertificates)
        {
            if (tslCertificates != null &&
                tslCertificates.Count > 0)
            {
                foreach (var tslCert in tslCertificates)
                {
                    // Only CA certificates go to the trusted Root store; a service's own certificate
                    // (a time-stamp or OCSP signer's) issues no others.
                    foreach (var cert in tslCert.CertificateList.Where(c => c.Extensions.OfType<X509BasicConstraintsExtension>().Any(b => b.CertificateAuthority)))
                    {
                        using (var controller = new InstallCertificateInRootCertificatesStoreController())
                        {
                            controller.InstallCertificateInRootCertificatesStore(cert);
                        }
                    }
                }
            }

            return true;
        }

        public void Dispose()
        {
        }
    }
}
