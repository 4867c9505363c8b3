/*
 * An act type wrapping the shared enum, exposing its id and its nominative and genitive names.
 */
using CommonShared.Enumerations;
using LegalActTypeEnum = CommonShared.Enumerations.LegalActType;

namespace Solmeren.Domain.LegalActs.Model
{
    public interface ILegalActType
    {
        int Id { get; }

        LegalActTypeEnum Enum { get; }

        string NameInGenetive { get; }

        string NameInNominative { get; }
    }
}
