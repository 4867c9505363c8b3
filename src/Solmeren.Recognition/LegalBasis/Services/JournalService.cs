/*
 * Extracts journal data from legal basis text by passing each call to the injected IJournalParser.
 * The overload that takes an index returns the journal together with its text. The other returns
 * the journal alone.
 */
using Solmeren.Recognition.Shared.Models;
using Solmeren.Recognition.Shared.Services;

namespace Solmeren.Recognition.LegalBasis.Services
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
      return _journalParser.GetJournal(basisText);
    }

    public JournalWithText GetJournalFromBasisText(string basisText, int index)
    {
      return _journalParser.GetJournalWithText(basisText, index);
    }
  }
}
