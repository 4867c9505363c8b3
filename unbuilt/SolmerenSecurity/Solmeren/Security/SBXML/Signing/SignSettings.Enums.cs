namespace Solmeren.Security.SBXML.Signing
{
    // The second copy of these enums, with other numbers; out of the build (README).
    /// <summary>
    /// Typ certyfikatu podpisującego.
    /// </summary>
    public enum XadesType
    {
        /// <summary>
        /// XAdES-BES
        /// </summary>
        BES,
        /// <summary>
        /// XAdES-T
        /// </summary>
        T,
        /// <summary>
        /// XAdES-X
        /// </summary>
        X,
        /// <summary>
        /// XAdES-XL
        /// </summary>
        XL,
        /// <summary>
        /// XAdES-A
        /// </summary>
        A
    };

    /// <summary>
    /// Typ wskazania zobowiązania.
    /// </summary>
    public enum CommitmentTypeIndication
    {
        /// <summary>
        /// No commitment type is specified
        /// </summary>
        None,
        /// <summary>
        /// The singer indicates by signing that he has approved the signed information
        /// </summary>
        Proof_of_approval,
        /// <summary>
        /// The singer indicates by signing that he has created the signed information
        /// </summary>
        Proof_of_creation,
        /// <summary>
        /// The singer indicates by signing that he is prooving the delivery of the signed information
        /// </summary>
        Proof_of_delivery,
        /// <summary>
        /// The singer indicates by signing that he provides/asserts the signed information
        /// </summary>
        Proof_of_origin,
        /// <summary>
        /// The singer indicates by signing that he acknowledges the receipt of the information
        /// </summary>
        Proof_of_receipt,
        /// <summary>
        /// The singer indicates by signing that he is prooving the sending
        /// </summary>
        Proof_of_sender,
        /// <summary>
        /// The singer indicates by signing that he is signing initials
        /// </summary>
        Initials
    }

    /// <summary>
    /// Typ funkcji skrótu.
    /// </summary>
    public enum HashType
    {
        /// <summary>
        /// SHA-2
        /// </summary>
        SHA2,
        /// <summary>
        /// Z certyfikatu
        /// </summary>
        Inherited
    }
}
