/*
 * One registered seat decoded from the license file, with internal setters and display names for
 * data-bound views.
 */
using System.ComponentModel;

namespace Legislator.Security.Network.Models
{
	public sealed class LicUser
	{
		[DisplayName("Nazwa komputera")]
		public string ComputerName { get; internal set; }


		[DisplayName("Nazwa użytkownika")]
		public string UserName { get; internal set; }
	}
}
