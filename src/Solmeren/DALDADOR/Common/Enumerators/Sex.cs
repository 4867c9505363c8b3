/*
 * Sex codes; NotDefined is -1, so default(Sex) is Women (0).
 */
using System.ComponentModel;

namespace DALDADOR.Common.Enumerators
{
	public enum Sex
	{
		[Description("Nieokreślona")]
		NotDefined = -1,

		[Description("Kobieta")]
		Women = 0 ,

		[Description("Mężczyzna")]
		Men = 1 

	}
}
