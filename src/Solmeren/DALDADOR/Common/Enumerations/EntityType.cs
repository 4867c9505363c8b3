/*
 * Entity kinds for data-contract serialization; ccc is serialized as "vvv", None is fixed at 10,
 * and default(EntityType) is aaa (0).
 */
using System.ComponentModel;
using System.Runtime.Serialization;
namespace DALDADOR.Common.Enumerations
{

    [DataContract(Name = "EntityType", Namespace = "http://schemas.cyvera.pl/daldador/2012/09/18/")]
    public enum EntityType
    {
        [EnumMember(Value = "aaa")] [Description("aaa")] aaa,
        [EnumMember(Value = "bbb")] [Description("bb")] bbb,
        [EnumMember(Value = "vvv")] [Description("ccc")] ccc,
        [EnumMember(Value = "None")] [Description("xxxx")] None = 10
    }
}
