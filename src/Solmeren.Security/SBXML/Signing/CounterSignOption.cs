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
        csoExcluded  = 2,

        /// <summary>
        /// Pierwszy podpis dokumentu: bez kontrasygnaty
        /// </summary>
        First = 3,

        /// <summary>
        /// Wyłącznie kontrasygnata istniejącego podpisu
        /// </summary>
        CounterSignOnly = 4,

        /// <summary>
        /// Kontrasygnata do wyboru przez podpisującego
        /// </summary>
        Allow = 5,

        /// <summary>
        /// Kolejny podpis obok bieżących, bez kontrasygnaty
        /// </summary>
        Current = 6,

        /// <summary>
        /// Jeden podpis dokumentu, bez kontrasygnaty
        /// </summary>
        OnlyOnce = 7,

        /// <summary>
        /// Bez kontrasygnaty, z wyborem spośród wszystkich certyfikatów (nie tylko kwalifikowanych)
        /// </summary>
        AllCertificate = 8
    }
}
