using System;

namespace Solmeren.Security.SBXML.Signing
{
    /// <summary>
    /// Wariant kontrasygnaty
    /// </summary>
    [Serializable]
    public enum CounterSignOption
    {
        /// <summary>
        /// Kontrasygnata 
        /// </summary>
        csoChecked = 0,

        /// <summary>
        /// Brak kontrasygnaty
        /// </summary>
        csoUnChecked = 1,

        /// <summary>
        /// Wykluczona kontrasygnaty
        /// </summary>
        csoExcluded  = 2
    }
}
