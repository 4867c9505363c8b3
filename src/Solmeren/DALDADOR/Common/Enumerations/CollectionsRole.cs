/*
 * Access levels on act collections, each with a Polish description; values run from 0 to 4, so
 * default(CollectionsRole) is None.
 */
using System.ComponentModel;

namespace DALDADOR.Common.Enumerations
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "none")]
	public enum CollectionsRole
	{
		[Description("Brak")] None,
		[Description("Odczyt")] Read,
		[Description("Edycja")] Edit,
		[Description("Dodawanie aktów")] Add,
		[Description("Usuwanie")] Remove
	}
}
