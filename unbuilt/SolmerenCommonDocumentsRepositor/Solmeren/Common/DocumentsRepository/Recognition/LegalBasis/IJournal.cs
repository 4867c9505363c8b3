/*
 * Journal reference whose year, position, number and type are all nullable, so each may be
 * missing; IsFullyFilled and IsEmpty are read-only.
 */
using System;
using CommonShared.Enumerations;

namespace Solmeren.Common.DocumentsRepository.Recognition.LegalBasis
{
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
}
