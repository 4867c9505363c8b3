using System;
using CommonShared.Enumerations;

namespace Solmeren.Recognition.AmendingFootnotes.Interfaces.Models
{
    /// <summary>
    /// The journal address of an amending act named in a footnote.
    /// </summary>
    public interface IAmendingActJournalReference
    {
        JournalType Type { get; set; }

        int Year { get; set; }

        int Number { get; set; }

        int Position { get; set; }

        DateTime? DocumentDate { get; set; }

        int PositionTextIndex { get; set; }

        bool IsConsolidationText { get; set; }
    }
}
