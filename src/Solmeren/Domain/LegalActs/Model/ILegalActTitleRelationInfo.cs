/*
 * Pairs a parsed title with an optional relation type found in the same text.
 */
using CommonShared.Enumerations;

namespace Solmeren.Domain.LegalActs.Model
{
    public interface ILegalActTitleRelationInfo
    {
        LegalActRelationType? Relation { get; }

        ILegalActTitle Title { get; }
    }
}
