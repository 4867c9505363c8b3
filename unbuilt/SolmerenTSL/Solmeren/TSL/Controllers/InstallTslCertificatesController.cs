using Solmeren.TSL.Model;
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace Solmeren.TSL.Controllers
{
    public interface IInstallTslCertificatesController : IDisposable
    {
        bool InstallTslCertificates(List<TslCertificate> tslCertificates);
    }
    public class InstallTslCertificatesController : IInstallTslCertificatesController
    {
        public void Dispose()
        {
        }


        public bool InstallTslCertificates(List<TslCertificate> tslCertificates)
        {
            if (tslCertificates != null && tslCertificates.Count > 0)
            {
                foreach (TslCertificate provider in tslCertificates)
                {
                    foreach (X509Certificate2 cert in provider.CertificateList)
                    {
                        using (InstallCertificateInRootCertificatesStoreController controller
                            = new InstallCertificateInRootCertificatesStoreController())
                        {
                            controller.InstallCertificateInRootCertificatesStore(cert);
                        }

                    }
                }
            }

            return true;
        }
    }
}
