 using System;
using System.ComponentModel;


namespace Solmeren.Security.SBXML.Signing
{
    /// <summary>
    /// Parametry podpisu pakietu dokumentów w technologi Xades
    /// </summary>
    [Serializable]
    public enum XadesType
    {
        /// <summary>
        /// Podpis oznaczony czasem
        /// </summary>
        [Description("XAdES T")]
        T = 0,
        /// <summary>
        /// Podpis Basic Eletronic Signature
        /// </summary>
        [Description("XAdES BES")]
        BES = 1,

        /// <summary>
        /// Certificate and Revocation refereces
        ///  Rozszerzenie T o:
        /// 
        /// 1. Wskazanie poszczególnych cerytifikatów w łańcuchu i wystawiających je urzedów 
        /// 2. Wskazanie uzyskanych z korzystania z OCSP lub CRL aktualnych infromacji o możliwym unieważnieniu certyfikatów lub autorytetu certyfikującego
        /// </summary>
        [Description("XAdES X")]
        X=2,

     
        /// <summary>
        /// Certificate and Revocation refereces
        /// Rozszerzenie T o:
        /// 
        /// 1. Wskazanie poszczególnych cerytifikatów w łańcuchu i wystawiających je urzedów 
        /// 2. Osadzenie w podpisie list CRL
        /// </summary>
        [Description("XAdES X-L")]
        XL = 3,

        /// <summary>
        /// Archive Time-stamp
        /// 
        /// Rozszerza poprzedni wariant o osadzenie w podpisie czasu kolejnego znacznika czasu utworzonego w terminie gdy dokument jest ważny technicznie
        /// </summary>
        [Description("XAdES A")]
        A = 4
    }
}
