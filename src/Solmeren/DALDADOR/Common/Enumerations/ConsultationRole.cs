/*
 * Consultation roles with Polish labels; default(ConsultationRole) is None (0).
 */
using System.ComponentModel;

namespace DALDADOR.Common.Enumerations
{
	public enum ConsultationRole
	{
		[Description("Brak")]
		None,

		[Description("Podgląd")]
		Read,

		[Description("Legislator")]
		Legislator
	}
}
