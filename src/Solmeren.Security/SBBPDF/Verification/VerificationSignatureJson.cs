/*
 * Holds one signature entry of the verification result: display titles and texts, SignatureValue
 * from the signature check, and CertificateValue, which is true only when the chain result was
 * cvOk.
 */
using System;

namespace Solmeren.Security.SBBPDF.Verification
{
    public class VerificationSignatureJson
    {
        public string CertificateTitle { get; set; }

        public bool CertificateValue { get; set; }

        public string CertificateValueText { get; set; }

        public string SignatureId { get; set; }

        public string SignatureTitle { get; set; }

        public bool SignatureValue { get; set; }
        public string SignatureValueText { get; set; }

        public DateTime SigningTime { get; set; }

        public string SignerName { get; set; }
    }
}
