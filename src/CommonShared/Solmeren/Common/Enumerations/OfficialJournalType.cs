using Solmeren.Common.Attributes;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Solmeren.Common.Enumerations
{
    /// <summary>
    /// The DataContract name and namespace, and each EnumMember value, form the wire contract.
    /// Renaming a member does not change serialized data, but changing these strings does.
    /// </summary>
    [DataContract(Name = "OfficialJournalType", Namespace = "http://schema.vendor.example/common/2012/09/18/")]
    public enum OfficialJournalType
    {
        /// <summary>
        ///     Dziennik ustaw
        /// </summary>
        [EliPortalGroup("")]
        [Description("Dziennik Ustaw")]
        [Symbol("Dz. U.")]
        [Symbol("Dz.U.")]
        [Symbol("DzU")]
        [MeltazaSymbol("DZU")]
        [EnumMember(Value = "DZIENNIK_USTAW")]
        DZIENNIK_USTAW = 0,

        /// <summary>
        ///     Monitor Polski
        /// </summary>
        [EliPortalGroup("")]
        [Description("Monitor Polski")]
        [Symbol("M. P.")]
        [Symbol("MP")]
        [Symbol("M.P.")]
        [MeltazaSymbol("MP")]
        [EnumMember(Value = "MONITOR_POLSKI")]
        MONITOR_POLSKI = 1,

        /// <summary>
        ///     Resortowy Dziennik Urzędowy
        /// </summary>
        [EliPortalGroup("Dzienniki Urzędowe Ministerstw")]
        [Description("Resortowy Dziennik Urzędowy")]
        [EnumMember(Value = "RESORTOWY_DZIENNIK_URZEDOWY")]
        [Symbol("Dz. Urz.")]
        RESORTOWY_DZIENNIK_URZEDOWY = 2,

        /// <summary>
        ///     Dziennik urzędowy urzędów centralnych
        /// </summary>
        [EliPortalGroup("Dzienniki Urzędowe Urzędów Centralnych")]
        [Description("Dziennik urzędowy urzędów centralnych")]
        [EnumMember(Value = "DZIENNIK_URZEDOWY_URZEDOW_CENTRALNYCH")]
        DZIENNIK_URZEDOWY_URZEDOW_CENTRALNYCH = 3,

        /// <summary>
        ///     Wojewódzki Dziennik Urzędowy
        /// </summary>
        [EliPortalGroup("Wojewódzkie Dzienniki Urzędowe")]
        [Description("Wojewódzki Dziennik Urzędowy")]
        [EnumMember(Value = "WOJEWODZKI_DZIENNIK_URZEDOWY")]
        WOJEWODZKI_DZIENNIK_URZEDOWY = 4,
        /// <summary>
        /// The institution's own journal, outside the official ones (DALDADOR's act base takes it when
        /// an act names no journal type).
        /// </summary>
        [Description("Dziennik wewnętrzny")]
        [EnumMember(Value = "INTERNAL")]
        Internal = 5
    }
}
