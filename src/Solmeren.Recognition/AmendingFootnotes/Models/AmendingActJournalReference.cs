using Solmeren.Recognition.AmendingFootnotes.Interfaces.Models;
using Solmeren.Recognition.Shared.Models;

namespace Solmeren.Recognition.AmendingFootnotes.Models
{
    /// <summary>
    /// Model adresu aktu w określonym dzienniku
    /// </summary>
    public class AmendingActJournalReference : JournalReferenceBaseModel, IAmendingActJournalReference
    {
        /// <summary>
        /// Czy jest to tekst jednolity
        /// </summary>
        public bool IsConsolidationText { get; set; }
    }
}
