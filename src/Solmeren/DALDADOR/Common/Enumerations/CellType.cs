/*
 * Kinds of organisational cell, each with a Polish display description and a serialized name equal
 * to its member name.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
namespace DALDADOR.Common.Enumerations
{
    /// <summary>
    /// The contract name and namespace set the serialized identity of the enum, so changing either
    /// one changes the wire contract.
    /// </summary>
    [DataContract(Name = "CellType", Namespace = "http://schemas.cyvera.pl/daldador/2012/09/18/")]
    public enum CellType
    {
        [EnumMember(Value = "Department")] [Description("Departament")] Department,
        [EnumMember(Value = "Faculty")] [Description("Wydział")] Faculty,
        [EnumMember(Value = "Branch")] [Description("Oddział")] Branch,
        [EnumMember(Value = "Referat")] [Description("Referat")] Referat,
        [EnumMember(Value = "Section")] [Description("Sekcja")] Section,
    }
}
