/*
 * Holds one certificate entry of the verification result: its validity bounds as Unix-millisecond
 * strings and the issuer's name parts.
 */
namespace Solmeren.Security.SBBPDF.Verification
{
    public class VerificationCertificatesJson
    {
        public string DateNotBefore { get; set; }

        public string DateNotAfter { get; set; }


        public IssuerDNInfo IssuerDNInfo { get; set; }
    }

    public class IssuerDNInfo
    {
        public string CN_DNInfo { get; set; }
        public string O_DNInfo { get; set; }
    }
}
