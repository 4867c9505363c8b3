/*
 * Keyword kinds for data-contract serialization; each EnumMember value equals its member name, so
 * renaming a member must keep the value.
 */
using System.Runtime.Serialization;

namespace DALDADOR.Common.Enumerations
{
	[DataContract(Name = "KeywordType", Namespace = "http://schemas.cyvera.pl/daldador/2012/09/18/")]
	public enum KeywordType
	{
		[EnumMember(Value = "Regular")] Regular,
		[EnumMember(Value = "Refrence")] Refrence,
		[EnumMember(Value = "Merge")] Merge,
	}
}
