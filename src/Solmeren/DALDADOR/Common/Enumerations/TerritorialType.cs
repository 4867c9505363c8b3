/*
 * Territorial levels with serialized names and Polish descriptions; None is declared last, so it
 * equals 3 and default(TerritorialType) is Voivodeship.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace DALDADOR.Common.Enumerations
{
    [DataContract(Name = "TerritorialType", Namespace = "http://schemas.cyvera.pl/daldador/2012/09/18/")]
    public enum TerritorialType
    {
        [EnumMember(Value = "Voivodeship")] [Description("Województwo")] Voivodeship,
        [EnumMember(Value = "Commune")] [Description("Gmina")] Commune,
        [EnumMember(Value = "District")] [Description("Powiat")] District,
        [EnumMember(Value = "None")] [Description("Brak")] None,
    }
}
