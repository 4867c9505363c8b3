/*
 * Nine header types, valued 0 to 8, with None as the default. PlanFinansowy is 4 here but 7 in
 * BudgedHeaderCategory, so identical names across the two enums do not share numbers.
 */
using System.ComponentModel;

namespace GALRIZO.BestiaPlugin.Model
{
    public enum BudgedHeaderType
    {
        [Description("Nieznany")]
        None,
        [Description("Projekt")]
        Projekt,

        [Description("Plan finansowy do projektu budżetu")]
        PlanFinansowyDoProjektuBudżetu,

        [Description("Uchwała")]
        Uchwala,

        [Description("Plan finansowy")]
        PlanFinansowy,

        [Description("Uchwała Zarządzenie RIO")]
        UchwalaZarzadzenieRio,

        [Description("Inna uchwała")]
        InnaUchwala,

        [Description("Projekt WPF")]
        ProjektWPF,

        [Description("WPF")]
        WPF
    }
}
