/*
 * Returns a Journal built from the given basis text through GetJournal.
 */
using Solmeren.Common.DocumentsRepository.Recognition.LegalBasis;

namespace Solmeren.Common.DocumentsRepository.Recognition.Services
{
    public interface IJournalParser
    {
        Journal GetJournal(string basisText);
    }
}
