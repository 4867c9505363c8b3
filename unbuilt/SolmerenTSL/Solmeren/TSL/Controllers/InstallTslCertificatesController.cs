/*
 * Installs trusted-list certificates: for each TslCertificate it walks that provider's
 * CertificateList, keeps the CA certificates and passes each one to a new
 * InstallCertificateInRootCertificatesStoreController, which is disposed as soon as that one
 * certificate is installed.
 */
using Solmeren.TSL.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace Solmeren.TSL.Controllers
{
    public interface IInstallTslCertificatesController : IDisposable
    {
        bool InstallTslCertificates(List<TslCertificate> tslCertificates);
    }
    public class InstallTslCertificatesController : IInstallTslCertificatesController
    {
        /// <summary>
        /// Holds no state, so Dispose has nothing to release.
        /// </summary>
        public void Dispose()
        {
        }


        public bool InstallTslCertificates(List<TslCertificate> tslCertificates)
        {
            if (tslCertificates != null && tslCertificates.Count > 0)
            {
                foreach (TslCertificate provider in tslCertificates)
                {
                    // Only CA certificates go to the trusted Root store; a service's own certificate
                    // (a time-stamp or OCSP signer's) issues no others.
                    foreach (X509Certificate2 cert in provider.CertificateList.Where(c => c.Extensions.OfType<X509BasicConstraintsExtension>().Any(b => b.CertificateAuthority)))
                    {
                        using (InstallCertificateInRootCertificatesStoreController controller
                            = new InstallCertificateInRootCertificatesStoreController())
                        {
                            controller.InstallCertificateInRootCertificatesStore(cert);
                        }

                    }
                }
            }

            // Returns true on every path that completes, including a null or empty list, so the
            // result does not show whether anything was installed.
            return true;
        }
    }
}
