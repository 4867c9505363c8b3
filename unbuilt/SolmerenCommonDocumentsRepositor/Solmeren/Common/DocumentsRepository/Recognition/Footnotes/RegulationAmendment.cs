/*
 * Stores one regulation and its amendment status as plain auto-properties for
 * IRegulationAmendment, with no checks, so Regulation can stay null.
 */
using System;
using CommonShared.Enumerations;

namespace Solmeren.Common.DocumentsRepository.Recognition.Footnotes
{
    public class RegulationAmendment : IRegulationAmendment, IDisposable
    {
        public LegalActUnitStatus AmendmentStatus { get; set; }
        public Regulations.ILegalActRegulation Regulation { get; set; }


        public void Dispose()
        {
        }
    }
}
