/*
 * Contract for opening the shared license file and detecting whether the program started from the
 * shared application folder.
 */
using Legislator.Security.Network.Models;

namespace Legislator.Security.Network.Controllers
{
	public interface ILicFileControllerSingleton
	{
        Legislator.Configuration.Controllers.IConfigFileControllerSingleton ConfigFileController { get; }


		LicFile GetLicFile();


		bool WasRunningFromNetworkShare();
	}
}
