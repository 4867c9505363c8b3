/*
 * Outcomes of checking a LAPX file, combining whether it comes from the original editor with
 * whether its signature is valid, plus an unsigned case.
 */
using System;
using System.ComponentModel;

namespace Solmeren.Zipx.Common
{
    /// <summary>
    /// Wynik weryfikowania czy dany plik jest plikiem LAPX Edytora Aktów Prawnych XML.
    /// </summary>
    [Obsolete("Pozostawione w celach zgodności z e-Redakcją")]
    public enum LapxVerifyResult
    {
        /// <summary>
        /// None, with an empty description and value 0, is the default before any check result is
        /// assigned.
        /// </summary>
        [Description("")]
        None,

        [Description("Oryginalny plik LAPX Edytora Aktów Prawnych XML")]
        Orginal,

        [Description("Oryginalny plik LAPX Edytora Aktów Prawnych XML. Plik został podpisany, lecz sygnatura tego podpisu jest niepoprawna")]
        InvalidAndOrginal,

        [Description(@"Plik został podpisany, lecz nie jest to oryginalny plik Edytora Aktów Prawnych XML")]
        Fake,

        [Description(@"Plik został podpisany, lecz sygnatura tego podpisu jest niepoprawna. Ponadto nie jest to oryginalny plik Edytora Aktów Prawnych XML")]
        InvalidAndFake,

        [Description(@"Plik LAPX nie został podpisany. Prawdopodobnie plik został wytworzony w nieoryginalnym oprogramowaniu lub pochodzi on ze starej wersji Edytora Aktów Prawnych XML.")]
        NotSigned
    }
}
