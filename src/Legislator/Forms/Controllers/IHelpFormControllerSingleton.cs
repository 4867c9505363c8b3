/*
 * Exposes the log file controller and a call that shows the help form.
 */
using Legislator.Configuration.Controllers;

namespace Legislator.Forms.Controllers
{
	public interface IHelpFormControllerSingleton
	{
		ILogFileControllerSingleton LogFileController { get; }

		void ShowHelpForm();
	}
}
