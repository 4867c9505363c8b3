/*
 * Thirteen budget header categories, each with a Description label and implicit values 0 to 12.
 * None is 0 and reads as the default for an unset field.
 */
using System.ComponentModel;

namespace GALRIZO.BestiaPlugin.Model
{
    public enum BudgedHeaderCategory
    {
        [Description("Nieznana")]
        None,

        [Description("Zarzadzenie Zmieniające Budżet")]
        ZarzadzenieZmieniajaceBudzet,

        [Description("Uchwała Zmieniająca")]
        UchwalaZmieniajaca,

        [Description("Uchwała Budżetowa")]
        UchwalaBudzetowa,

        [Description("Projekt Budżetu")]
        ProjektBudzetu,

        [Description("Autopoprawka")]
        Autopoprawka,

        [Description("Układ Wykonawczy")]
        UkladWykonawczy,

        [Description("Plan Finansowy")]
        PlanFinansowy,

        [Description("Zmiana planu finansowego")]
        ZmianaPlanuFinansowego,

        /// <summary>
        /// ProjektWPF is 9 here but 7 in BudgedHeaderType. The shared name does not mean a shared
        /// number, so values cannot be cast from one enum to the other.
        /// </summary>
        [Description("Projekt WPF")]
        ProjektWPF,

        [Description("Autopoprawka WPF")]
        AutopoprawkaWPF,

        [Description("Zmiana WPF")]
        ZmianaWPF,

        [Description("Projekt zmiany WPF")]
        ProjektZmianyWPF
    }
}
