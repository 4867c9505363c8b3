/*
 * Pairs one regulation with the status an amendment gives it; IAmendingAct keeps a list of these.
 */
using Solmeren.Common.DocumentsRepository.Recognition.Regulations;
using CommonShared.Enumerations;

namespace Solmeren.Common.DocumentsRepository.Recognition.Footnotes
{
    public interface IRegulationAmendment
    {
        LegalActUnitStatus AmendmentStatus { get; set; }
        ILegalActRegulation Regulation { get; set; }
    }
}
