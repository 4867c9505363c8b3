using System.ComponentModel;

namespace Solmeren.Security.SBXML.Verification
{
    /// <summary>
    /// Stan weryfikacji
    /// </summary>
    public enum VerifyResult
    {
        /// <summary>
        /// Nie zweryfikowany
        /// </summary>
        [Description("Nie zweryfikowany")]
        vrNone= 0 ,

        /// <summary>
        /// Pozytywna weryfikacja podpisów i certyfikatów
        /// </summary>
        [Description("Pozytywnie zweryfikowany")]
        vrOk = 1,

        /// <summary>
        /// Negatywna weryfikacja podpisów i/lub certyfikatów
        /// </summary>
        [Description("Negatywnie zweryfikowany")]
        vrInvalid = 2,

        /// <summary>
        /// Nie wszystkie elementy podpisu zostały pozytywnie zweryfikowane
        /// </summary>
        [Description("Nie wszystkie elementy podpisu zostały pozytywnie zweryfikowane")]
        vrPartial = 3
    }
}
