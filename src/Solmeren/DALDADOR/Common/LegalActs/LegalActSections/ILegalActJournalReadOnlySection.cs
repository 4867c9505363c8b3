/*
 * Read-only view of a legal act's official journal publication data, including binding period,
 * status and an archive flag. Every value except the URL is nullable. The URL also has a setter.
 */
using Solmeren.Common.Enumerations;
using System;

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public interface ILegalActJournalReadOnlySection
    {
        bool IsEmpty { get; }

        int? Number { get; }
        int? Year { get; }
        int? Position { get; }
        DateTime? Date { get; }
        OfficialJournal? Journal { get; }
        OfficialJournalType? Type { get; }
        string Url { get; set; }
        OfficialJournalPublishStatus? Status { get; }
        int? BindingDays { get; }
        DateTime? BindingDate { get; }
        bool? IsArchive { get; }
    }
}
