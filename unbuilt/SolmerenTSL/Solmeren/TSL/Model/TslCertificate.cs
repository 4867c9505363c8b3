/*
 * Holds one provider's name with its certificates; the constructor starts the list empty so
 * callers can add to it without a null check.
 */
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace Solmeren.TSL.Model
{
    public class TslCertificate
    {
        public TslCertificate()
        {
            
            CertificateList = new List<X509Certificate2>();
        }
        public string ProviderName { get; set; }
        public List<X509Certificate2> CertificateList { get; set; }
    }
}
