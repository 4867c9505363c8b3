/*
 * Query choices for documents to migrate, labelled through Display names; All is its own member
 * with implicit value 3, not a combination of the other three.
 */
using System.ComponentModel.DataAnnotations;

namespace CommonShared.Enumerations
{
    public enum DocumentsForMigrationQueryType
    {
        [Display(Name = "Do publikacji")]
        ToPublication,

        [Display(Name = "Opublikowane w BIP")]
        Published,

        [Display(Name = "Pozostałe dokumenty")]
        Other,

        [Display(Name = "Wszystkie dokumenty")]
        All
    }
}
