/*
 * Change kinds labelled through Display names with explicit values; Empty is -1, below SavedInDb
 * at 0, and is the only member without a Display name.
 */
using System.ComponentModel.DataAnnotations;

namespace CommonShared.Enumerations
{
    public enum LegalActChangeType
    {
        Empty = -1,

        [Display(Name = "Pierwszy zapis do bazy")]
        SavedInDb = 0,

        [Display(Name = "Zmiana treści aktu")]
        NewContent = 1,

        [Display(Name = "Nowy tekst jednolity")]
        NewConsolidationText = 2,

        [Display(Name = "Uchylenie")]
        Annuled = 3,

        [Display(Name = "Utrata mocy")]
        NoBindingForce = 4
    }
}
