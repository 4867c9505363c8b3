/*
 * Seven attachment kinds, with underlying values 0 to 6 in declaration order, each carrying a
 * Description label. IGenerateReportFormOptionsRevenueAndExpenditaries holds a list of these
 * members.
 */
using System.ComponentModel;

namespace GALRIZO.BestiaPlugin.Enums
{
    public enum AttachmentType
    {
        [Description("Dochody")]
        Dochody,
        [Description("Wydatki")]
        Wydatki,
        [Description("Przychody")]
        Przychody,
        [Description("Rozchody")]
        Rozchody,
        [Description("Plan Finansowy Dochodow Na Zadania Zlecone")]
        PlanFinansowyDochodowNaZadaniaZlecone,
        [Description("Plan Finansowy Wydatków Na Zadania Zlecone")]
        PlanFinansowyWydatkowNaZadaniaZlecone,

        [Description("Wydatki Inwestycyjne")]
        WydatkiInwestycyjne,
    }
}
