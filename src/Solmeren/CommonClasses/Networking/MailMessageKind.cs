/*
 * Each member carries a Polish Description label that can differ from its name, e.g. Zadanie (2)
 * is labelled "Żądanie" while Task (3) is labelled "Zadanie".
 */
using System.ComponentModel;

namespace Solmeren.CommonClasses.Networking
{
    /// <summary>
    /// Mail message kind
    /// </summary>
    public enum MailMessageKind
    {
        [Description("Zgłoszenie")]
        Zgloszenie = 0,
        [Description("Zamówienie")]
        Zamowienie = 1,
        [Description("Żądanie")]
        Zadanie = 2,
        [Description("Zadanie")]
        Task = 3,
        [Description("Zgłoszenie błędu")]
        MessageBox = 4,
    }
}
