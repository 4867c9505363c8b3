/*
 * Declares the contract for removing, creating and verifying PAdES signatures on a PDF named by
 * file path; implementers are also disposable.
 */
namespace Solmeren.Security.Forms {
    public interface ISignPadesController : System.IDisposable {
        void RemoveSignaturesFromPdf(string filename);
        bool CreatePadesSignature(
         string filename,
         Solmeren.Security.SBXML.Signing.SignSettings settings,
         string journalSymbol,
         System.DateTime signDate);
        bool VerifyPadesSignature(string filename);
    }
}
