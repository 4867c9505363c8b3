/*
 * Thin wrapper that hands basis text to the injected IJournalParser and returns its Journal
 * unchanged, including a null result.
 */
using Solmeren.Common.DocumentsRepository.Recognition.LegalBasis;

namespace Solmeren.Common.DocumentsRepository.Recognition.Services
{
    public class JournalService : IJournalService
    {
        private IJournalParser _journalParser;

        public JournalService(IJournalParser journalParser)
        {
            _journalParser = journalParser;
        }

        public Journal GetJournalFromBasisText(string basisText)
        {
            Journal journal = _journalParser.GetJournal(basisText);
            return journal;
        }
    }
}
