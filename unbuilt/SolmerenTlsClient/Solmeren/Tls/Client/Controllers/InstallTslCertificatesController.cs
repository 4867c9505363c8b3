namespace Solmeren.Tls.Client.Controllers
{
    using Solmeren.Tls.Client.Model;
    using System.Collections.Generic;

    public class InstallTslCertificatesController : IInstallTslCertificatesController
    {
        public bool InstallTslCertificates(List<TslCertificate> tslCertificates)
        {
            if (tslCertificates != null &&
                tslCertificates.Count > 0)
            {
                foreach (var tslCert in tslCertificates)
                {
                    foreach (var cert in tslCert.CertificateList)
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
