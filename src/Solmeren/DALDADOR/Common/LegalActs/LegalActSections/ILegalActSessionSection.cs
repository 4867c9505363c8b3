/*
 * Session data for a legal act. The read-only view's values are nullable, while Set requires all
 * of them, including the term's id and name.
 */
using Solmeren.Common.Responses;
using DALDADOR.Common.LegalActs.Model;
using System;

namespace DALDADOR.Common.LegalActs.LegalActSections
{
	public interface ILegalActSessionReadOnlySection
	{
		bool IsEmpty { get; }
		int? Id { get; }
		TermType? Type { get; }
		string Number { get; }
		DateTime? Date { get; }
		int? TermId { get; }
		string TermName { get; }
	}

	public interface ILegalActSessionSection : ILegalActSessionReadOnlySection, ILegalActSectionBase
    {
        void Set(int id, TermType type, string number, DateTime date, string term, int termId);
	}
}
