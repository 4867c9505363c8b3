/*
 * Yields a concrete Journal, not the IJournal interface, from a basis text.
 */
using Solmeren.Common.DocumentsRepository.Recognition.LegalBasis;

namespace Solmeren.Common.DocumentsRepository.Recognition.Services
{
    public interface IJournalService
    {
        Journal GetJournalFromBasisText(string basisText);
    }
}
