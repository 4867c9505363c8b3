/*
 * Permission levels on a legal act, None, Metric, Body, Edit and Remove, valued 0 to 4 in that
 * order; the default is None.
 */
using System.ComponentModel;

namespace DALDADOR.Common.Enumerations
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "none")]
	public enum LegalActRole
	{
		[Description("Brak")] None,
		[Description("Metryka aktu")] Metric,
		[Description("Treść aktu")] Body,
		[Description("Edycja aktu")] Edit,
		[Description("Usunięcie aktu")] Remove
	}
}
