/*
 * Pairs a provider name with its certificates; the constructor starts the list empty, so callers
 * can add to it without a null check.
 */
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace Solmeren.Tsl.Client.Model
{
    public class TslCertificate
    {
        public string ProviderName { get; set; }
        public List<X509Certificate2> CertificateList { get; set; }

        public TslCertificate()
        {
            CertificateList = new List<X509Certificate2>();
        }
    }
}
