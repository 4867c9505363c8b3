using Solmeren.Tsl.Client.Model;
using System;
using System.Collections.Generic;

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
            if (tslCertificates != null && tslCertificates.Count > 0)
            {
                foreach (TslCertificate tslCertificate in tslCertificates)
                {
                    foreach (var cert in tslCertificate.CertificateList)
                    {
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
