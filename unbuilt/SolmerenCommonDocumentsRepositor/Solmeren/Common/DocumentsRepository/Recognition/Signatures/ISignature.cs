/*
 * Signature returned by GetSignatures, holding its source string, a read-only OrginalText, a
 * CorrectText and a symbol.
 */
namespace Solmeren.Common.DocumentsRepository.Recognition.Signatures
{
    public interface ISignature
    {
        #region Vars

        string OrginalString { get; set; }

        string OrginalText { get; }

        string CorrectText { get; set; }

        string SignatureSymbol { get; set; }

        #endregion
    }
}
