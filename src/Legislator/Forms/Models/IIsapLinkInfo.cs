/*
 * Describes a journal reference by year, number, position and type, with its URL and a string
 * form.
 */
using CommonShared.Enumerations;

namespace Legislator.Forms.Models
{
	public interface IIsapLinkInfo
	{
		int JournalNumber { get; set; }

		int JournalPosition { get; set; }

		JournalType JournalType { get; set; }

		int JournalYear { get; set; }

		string Url { get; set; }

		string ToString();
	}
}
