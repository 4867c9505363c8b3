/*
 * Lists expense report columns 6 to 18. Each member's value equals its column number, and each
 * carries DescriptionAttribute text.
 */
using System.ComponentModel;

namespace GALRIZO.BestiaPlugin.ReportsBudged.Service.ExpenseReports
{
    public enum VExpenseColumn
    {
        /// <summary>
        /// No member has value 0, so default(VExpenseColumn) is an unnamed value. Casting 9 gives
        /// GroupName9, Enum.IsDefined is false for 5 or 19, and casting each integer from 6 to 18
        /// covers every member.
        /// </summary>
        [Description("Wydatki bieżące")]
        GroupName6 = 6,
        [Description("wydatki jednostek budżetowych,")]
        GroupName7 = 7,
        [Description("wynagrodzenia i składki od nich naliczane,")]
        GroupName8 = 8,
        [Description("wydatki związane z realizacją ich statutowych zadań")]
        GroupName9 = 9,
        [Description("dotacje na zadania bieżące")]
        GroupName10 = 10,
        [Description("świadczenia na rzecz osób fizycznych")]
        GroupName11 = 11,
        [Description("wydatki na programy finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3")]
        GroupName12 = 12,
        [Description("wypłaty z tytułu poręczeń i gwarancji")]
        GroupName13 = 13,
        [Description("obsługa długu")]
        GroupName14 = 14,
        [Description("Wydatki majątkowe, w tym")]
        GroupName15 = 15,
        [Description("inwestycje i zakupy inwestycyjne")]
        GroupName16 = 16,
        [Description("na programy finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3,")]
        GroupName17 = 17,
        [Description("zakup i objęcie akcji i udziałów oraz wniesienie wkładów do spółek prawa handlowego.")]
        GroupName18 = 18
    }
}
