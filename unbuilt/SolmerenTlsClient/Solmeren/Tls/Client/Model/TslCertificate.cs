/*
 * Groups the certificates from a trusted list under one provider name. CertificateList starts as
 * an empty list.
 */
namespace Solmeren.Tls.Client.Model
{
    using System.Collections.Generic;
    using System.Security.Cryptography.X509Certificates;

    public class TslCertificate
    {
        public string ProviderName { get; set; }

        public List<X509Certificate2> CertificateList { get; set; }

        public TslCertificate()
        {
            this.CertificateList = new List<X509Certificate2>();
        }
    }
}
