/*
 * User roles with Polish labels; None is -1, the rest run from 0 to 7 and SuperAdmin is 999, so
 * default(Role) is Observer, not None.
 */
using System.ComponentModel;

namespace DALDADOR.Common.Enumerations
{
	public enum Role
	{
		[Description("Brak")] None = -1,
		[Description("Obserwator")] Observer = 0,
		[Description("Użytkownik zewnętrzny")] ExternalUser = 1,
		[Description("Użytkownik wewnętrzny")] InternalUser = 2,
		[Description("Merytorysta")] Meritoric = 3,
		[Description("Podpisujący")] Signer = 4,
		[Description("Legislator")] Legislator = 5,
		[Description("Administrator merytoryczny")] MeritoricAdmin = 6,
		[Description("Administrator instytucji")] InstitutionAdmin = 7,
		[Description("Zarządzanie aplikacją")] SuperAdmin = 999,
	}
}
