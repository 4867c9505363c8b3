/*
 * Account rights; default(UserAccountRights) is Administrator (0), not User.
 */
using System.ComponentModel;

namespace DALDADOR.Common.Enumerations
{
	public enum UserAccountRights
	{
		[Description("Administrator")] Administrator,
		[Description("Użytkownik")] User,
	}
}
