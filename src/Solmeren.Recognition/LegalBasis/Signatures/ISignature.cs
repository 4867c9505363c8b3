using Solmeren.Recognition.LegalBasis.Signatures;

namespace Solmeren.Recognition.LegalBasis.Signatures
{
    /// <summary>
    /// A signature found in a text, keeping the raw capture next to its corrected text and symbol.
    /// </summary>
    public interface ISignature
    {

        /// <summary>
        /// Toto je počiatočný string, ktorý je zachytený ešte pred predspracováním.
        /// </summary>
        string OrginalString { get; set; }
        /// <summary>
        /// Read-only here, like OrginalText on ILegalBasisAct.
        /// </summary>
        string OrginalText { get; }

        string CorrectText { get; set; }

        string SignatureSymbol { get; set; }



    }
}
