using System;
using CommonShared.Enumerations;
using Legislator.Forms.Models;

namespace Legislator.Forms
{
	/// <summary>
	/// Kontroler służący do obsługi API ISAP
	/// </summary>
	public interface IIsapControllerSingleton : IDisposable
	{
		/// <summary>
		/// Returns a link to the ISAP service built from the controller's own state.
		/// </summary>
		string GetIsapLink();

		IIsapLinkInfo GetIsapLinkInfo();

		/// <summary>
		/// Builds a link for one journal entry from its year, number, position and journal type.
		/// </summary>
		string GetIsapLink(int journalYear, int journalNumber, int journalPosition, JournalType journalType);
	}
}
