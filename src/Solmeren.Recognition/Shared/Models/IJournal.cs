/*
 * Describes a journal reference: optional year, position, number and type, its full text, and two
 * read-only fill-state flags.
 */
using CommonShared.Enumerations;

namespace Solmeren.Recognition.Shared.Models;

public interface IJournal
{
    int? Year { get; set; }
    int? Position { get; set; }
    int? Number { get; set; }

    JournalType? Type { get; set; }

    string FullText { get; set; }
    bool IsFullyFilled { get; }
    bool IsEmpty { get; }
}
