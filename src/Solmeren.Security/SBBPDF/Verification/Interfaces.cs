/*
 * Declares the contract for a SecureBlackbox verifier: checking whether a file is signed,
 * validating its signature into a VerificationModel and listing its signers. It also defines the
 * SignStatus values, each with a Polish display description.
 */
using Solmeren.CommonClasses.ResultClasses;
namespace Solmeren.Security.SBBPDF.Verification
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.IO;

    /// <summary>
    /// Interfejs verifiera dla SecureBlackbox
    /// </summary>   
    public interface IPadesVerifier
    {
        #region Public Methods

        bool CheckIfSigned(FileStream file);

        /// <summary>
        /// Accepts any Stream, while the other two members need a FileStream.
        /// </summary>
        VerificationModel ValidateSignature(Stream file);

        List<string> GetSigners(FileStream file);
        #endregion

    }

    #region Enums

    /// <summary>
    /// The values are fixed at 0 to 3, so stored numbers keep their meaning if members are
    /// reordered.
    /// </summary>
    public enum SignStatus
    {
        [Display(Name = "NotAbleToSign", Description = "Nie ma możliwości podpisania")]
        NotAbleToSign = 0,

        [Display(Name = "NotSigned", Description = "Nie podpisany")]
        NotSigned = 1,

        [Display(Name = "Signed", Description = "Podpisany")]
        Signed = 2,

        [Display(Name = "SignedNotCorrect", Description = "Podpisany nieważny")]
        SignedNotCorrect = 3
    }
    #endregion
}
