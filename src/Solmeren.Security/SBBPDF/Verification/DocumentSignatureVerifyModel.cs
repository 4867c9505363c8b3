/*
 * Holds the result of verifying a PDF signature: a status with its text description, and a model
 * recording whether a signature exists along with its references, signatures and certificates
 * data.
 */
using System.Collections.Generic;
using SBPDFCore;

namespace Solmeren.Security.SBBPDF.Verification
{
    public class DocumentSignatureVerifyModel
    {
        public SignStatus SignStatus { get; set; }

        public string SignStatusDescription { get; set; }

        public VerificationModel VerificationModel { get; set; }
    }

    public class VerificationModel
    {
        public bool HasSignature { get; set; }

        public VerificationReferencesJson ReferencesJson { get; set; }

        public List<VerificationSignatureJson> SignatureJson { get; set; }

        public List<VerificationCertificatesJson> CertificatesJson { get; set; }
    }
}
