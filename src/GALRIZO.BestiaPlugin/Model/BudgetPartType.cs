/*
 * Four budget part kinds, valued 0 to 3, with None as the default and Dzielnice as 3.
 */
using System.ComponentModel;

namespace GALRIZO.BestiaPlugin.Model
{
    public enum BudgetPartType
    {
        [Description("Nieznana")]
        None,
        [Description("Gminna")]
        Gminna,

        [Description("Powiatowa")]
        Powiatowa,

        [Description("Dzielnice")]
        Dzielnice,
    }
}
