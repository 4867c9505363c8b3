/*
 * Four legislative body kinds, valued 0 to 3. None is 0 and the default, and Kierownik_Jednostki
 * is 3.
 */
using System.ComponentModel;

namespace GALRIZO.BestiaPlugin.Model
{
    public enum BudgetHeaderLegislativeBodyType
    {
        [Description("Nieznany")]
        None,
        [Description("Rada")]
        Rada,

        [Description("Zarząd")]
        Zarzad,

        [Description("Kierownik Jednostki")]
        Kierownik_Jednostki,
    }
}
