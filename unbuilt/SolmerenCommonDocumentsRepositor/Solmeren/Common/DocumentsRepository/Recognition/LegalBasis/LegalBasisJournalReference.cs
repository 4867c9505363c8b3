using System;
using System.Collections.Generic;
using CommonShared.Enumerations;

namespace Solmeren.Common.DocumentsRepository.Recognition.LegalBasis
{
    /// <summary>
    /// Reprezentuje klasę dziennika.
    /// </summary>
    public class LegalBasisJournalReference : LegalBasisJournalReferenceBase
    {
        /// <summary>
        /// Gets or sets the changes.
        /// </summary>
        /// <value>The changes.</value>
        public IEnumerable<LegalBasisJournalReferenceChange> Changes { get; set; }

        /// <summary>
        /// Zwraca tekstową reprezentacje dziennika.
        /// </summary>
        /// <returns>Tekstową reprezentacja dziennika.</returns>
        public override string ToString()
        {
            // This plain form uses ordinary spaces and "Dz.U." without a space, unlike the
            // non-breaking citation built in LegalBasisAct; it also lists no amendments.
            string s = Type == JournalType.DzU ? "Dz.U." : "M.P.";
            s = s + " z " + Year + " r.";
            if (UseNumber)
                s = s + " Nr " + Number;
            s = s + " poz. " + Position;
            return s;
        }
    }
}
