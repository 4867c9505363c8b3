/*
 * Writable journal section with two setters: one takes the full publication record, the other
 * takes only the binding days and date.
 */
using Solmeren.Common.Enumerations;
using System;

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public interface ILegalActJournalSection : ILegalActJournalReadOnlySection, ILegalActSectionBase
    {
        /// <summary>
        /// Type, year, position and archive flag are required here, though nullable on the read
        /// side.
        /// </summary>
        void Set(OfficialJournalType type,
	        OfficialJournal? journal,
	        int? number,
	        int year,
	        int position,
	        DateTime? date,
	        string link,
	        int? bindingDays,
	        DateTime? bindingDate,
	        bool isArchive);

        void Set(int? bindingDays,
            DateTime? bindingDate);
    }
}
