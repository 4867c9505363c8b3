using SBPDF;

namespace Solmeren.Security.SBBPDF.Verification
{
    public partial class PadesVerifier
    {
        /// <summary>
        /// Fills the model from the opened document: whether it holds signatures, and the
        /// signature and certificate entries of each one, in document order, through Validate.
        /// </summary>
        private void PrepareValidation(TElPDFDocument doc, ref VerificationModel verificationResult)
        {
            verificationResult.HasSignature = doc.SignatureCount > 0;
            for (int i = 0; i < doc.SignatureCount; i++)
            {
                var signature = doc.get_Signatures(i);
                Validate(signature, signature.Handler, null, ref verificationResult);
            }
        }
    }
}
