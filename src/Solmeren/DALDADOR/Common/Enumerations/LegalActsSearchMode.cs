/*
 * Legal-act search modes, serialized under names equal to the member names;
 * default(LegalActsSearchMode) is Advanced (0).
 */
using System.Runtime.Serialization;

namespace DALDADOR.Common.Enumerations
{
	[DataContract(Name = "LegalActsSearchMode", Namespace = "http://schema.cyvera.pl/daldador/2012/09/18/")]
	public enum LegalActsSearchMode
	{
		[EnumMember(Value = "Advanced")] Advanced,
		[EnumMember(Value = "AmendmentBase")] AmendmentBase,
		[EnumMember(Value = "BaseLegalAct")] BaseLegalAct,
	}
}
