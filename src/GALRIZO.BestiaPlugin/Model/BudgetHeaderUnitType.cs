/*
 * Twelve unit types, valued 0 to 11, with None as the default. Every member except None has a
 * short name of one to three letters, so its readable label exists only in its Description
 * attribute. For example, ORG is 11.
 */
using System.ComponentModel;

namespace GALRIZO.BestiaPlugin.Model
{
    public enum BudgetHeaderUnitType
    {
        [Description("Nieznany")]
        None,

        [Description("Gmina")]
        G,

        [Description("Miasto na prawach powiatu")]
        M,

        [Description("Powiat")]
        P,

        [Description("Województwo")]
        W,

        [Description("Związek JST")]
        Z,

        [Description("Jednostka budżetowa")]
        JB,

        [Description("Zakład budżetowy")]
        ZB,

        [Description("Gopsodarstwo pomocnicze")]
        GP,

        [Description("Fundusz celowy")]
        FC,

        [Description("Rachunek dochodów własnych")]
        RDW,

        [Description("Organ")]
        ORG
    }
}
