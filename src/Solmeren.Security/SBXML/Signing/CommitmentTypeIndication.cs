using System;


namespace Solmeren.Security.SBXML.Signing
{
    /// <summary>
    /// Typ Zobowiązania
    /// </summary>
    [Serializable]
    public enum CommitmentTypeIndication
    {
        /// <summary>
        /// 0 is the default value of this enum, so an unset field reads as None. Values are
        /// explicit and the type is Serializable, so renumbering members would change how stored
        /// values are read back.
        /// </summary>
        None = 0,

        /// <summary>
        /// Proof of origin
        /// </summary>
        Proof_of_origin =1,

        /// <summary>
        /// Proof of receipt
        /// </summary>
        Proof_of_receipt=2,

        /// <summary>
        /// Proof of delivery 
        /// </summary>
        Proof_of_delivery=3,

        /// <summary>
        /// Proof of sender
        /// </summary>
        Proof_of_sender=4,

        /// <summary>
        /// Proof of approval
        /// </summary>
        Proof_of_approval=5,

        /// <summary>
        /// Proof of creation
        /// </summary>
        Proof_of_creation =6,

        /// <summary>
        /// Inicjały
        /// </summary>
        Initials=7
    }
}
