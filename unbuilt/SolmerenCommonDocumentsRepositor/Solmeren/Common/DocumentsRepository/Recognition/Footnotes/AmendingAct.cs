/*
 * Holds one amending act as plain settable properties: its act type, the regulation amendments it
 * lists, its journal reference and an optional start date.
 */
using System;
using System.Collections.Generic;
using CommonShared.Enumerations;
using Solmeren.Common.DocumentsRepository.Recognition.LegalBasis;

namespace Solmeren.Common.DocumentsRepository.Recognition.Footnotes
{
    public class AmendingAct : IAmendingAct, IDisposable
    {
        public LegalActType Type { get; set; }
        public List<IRegulationAmendment> Regulations { get; set; }
        public LegalBasisJournalReference Journal { get; set; }
        /// <summary>
        /// Nullable, so an act without a validity date keeps null.
        /// </summary>
        public DateTime? ValidFrom { get; set; }

        public string FullMatchValue { get; set; }

        /// <summary>
        /// Disposing has no effect, since nothing is released here.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
