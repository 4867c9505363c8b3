/*
 * Declares showing and hiding a wait form with header and description, plus its activation and
 * busy state.
 */
namespace Legislator.Forms.Controllers
{
	public interface IWaitFormControllerSingleton
	{
		bool IsActivated { get; }

		bool IsBusy { get; }

		string Header { get; }

		string Description { get; }

		void Show(string header = "Legislator", string description = "Proszę czekać...");

		void Hide();
	}
}
