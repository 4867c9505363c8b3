/*
 * Application kinds labelled through Display names; values are explicit, so None stays 0 and
 * SOLLALOR 3 even if members are reordered.
 */
using System.ComponentModel.DataAnnotations;

namespace CommonShared.Enumerations
{
    public enum ApplicationKind
    {
        [Display(Name = "Nieznana")]
        None = 0,

        [Display(Name = "e-Nadzór UW")]
        EnadzorUW = 1,

        [Display(Name = "e-Nadzór RIO")]
        EnadzorRIO = 2,

        [Display(Name = "Baza Aktów Własnych")]
        SOLLALOR = 3,
    }
}
