/*
 * Keyword kinds labelled through Display names, with explicit values 0 to 3 so stored numbers
 * survive reordering.
 */
using System.ComponentModel.DataAnnotations;

namespace CommonShared.Enumerations
{
    public enum KeywordType
    {
        [Display(Name = "Haslo skorowidza")]
        Regular = 0,

        [Display(Name = "Haslo odsylaczowe")]
        Refrence = 1,

        [Display(Name = "Haslo scalone")]
        Merge = 2,

        [Display(Name = "Grupa haseł")]
        Group = 3
    }
}
