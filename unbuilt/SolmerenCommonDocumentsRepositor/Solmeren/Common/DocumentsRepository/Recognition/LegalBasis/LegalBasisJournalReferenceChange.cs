using CommonShared.Enumerations;
using System;

namespace Solmeren.Common.DocumentsRepository.Recognition.LegalBasis
{
    /// <summary>
    /// Reprezentuje zmianę dziennika.
    /// </summary>
    public class LegalBasisJournalReferenceChange : LegalBasisJournalReferenceBase
    {
        /// <summary>
        /// Zawiera datę wejścia w życie zmiany.
        /// </summary>
        public DateTime ValidFrom { get; set; }
    }
}
