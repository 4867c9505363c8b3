/*
 * Declares two journal lookups in basis text; GetJournal's index defaults to 0, while
 * GetJournalWithText requires one.
 */
using Solmeren.Recognition.Shared.Models;

namespace Solmeren.Recognition.Shared.Services;

public interface IJournalParser
{
    Journal GetJournal(string basisText, int index = 0);
    JournalWithText GetJournalWithText(string basisText, int index);
}
