/*
 * Shape of an amending act, as returned in lists by footnote recognition
 * (GetAmendingFromFootnote), with its type, journal and validity date.
 */
using System;
using System.Collections.Generic;
using Solmeren.Common.DocumentsRepository.Recognition.LegalBasis;
using CommonShared.Enumerations;

namespace Solmeren.Common.DocumentsRepository.Recognition.Footnotes
{
    public interface IAmendingAct
    {
        LegalActType Type { get; set; }
        List<IRegulationAmendment> Regulations { get; set; }

        LegalBasisJournalReference Journal { get; set; }
        /// <summary>
        /// ValidFrom is nullable, so an act without a known date keeps null here.
        /// </summary>
        DateTime? ValidFrom { get; set; }
        string FullMatchValue { get; set; }
    }
}
