/*
 * Installs the CA certificates of each trusted-list provider into the Root store. One short-lived
 * helper controller is used per certificate. The interface exposes this as a disposable service
 * with an empty Dispose.
 */
using Solmeren.Tsl.Client.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace Solmeren.Tsl.Client
{
    public interface IInstallTslCertificatesController : IDisposable
    {
        bool InstallTslCertificates(List<TslCertificate> tslCertificates);
    }
}

namespace Solmeren.Tsl.Client.Controllers
{
    public class InstallTslCertificatesController : IInstallTslCertificatesController
    {
        public bool InstallTslCertificates(List<TslCertificate> tslCertificates)
        {
            // A null or empty list installs nothing, and the method returns true whether or not
            // anything was installed.
            if (tslCertificates != null && tslCertificates.Count > 0)
            {
                // The Any test below is false for a certificate with no basic constraints
                // extension, so such certificates are skipped like non-CA ones.
                foreach (TslCertificate tslCertificate in tslCertificates)
                {
                    // Only CA certificates go to the trusted Root store; a service's own certificate
                    // (a time-stamp or OCSP signer's) issues no others.
                    foreach (var cert in tslCertificate.CertificateList.Where(c => c.Extensions.OfType<X509BasicConstraintsExtension>().Any(b => b.CertificateAuthority)))
                    {
                        // A new helper is created and disposed for every single certificate.
                        using (var installCert = new InstallCertificateInRootCertificatesStoreController())
                        {
                            installCert.InstallCertificateInRootCertificatesStore(cert);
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
