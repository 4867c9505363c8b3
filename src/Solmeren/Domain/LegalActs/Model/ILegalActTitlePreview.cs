/*
 * Raw title input for LegalActTitleCreator, holding the type as an enum and the legislative body
 * as an optional id.
 */
namespace Solmeren.Domain.LegalActs.Model
{
    using CommonShared.Enumerations;
    using System;

    public interface ILegalActTitlePreview
    {
        CommonShared.Enumerations.LegalActType Type { get; }

        string Subject { get; }

        int? LegislativeBodyId { get; }

        DateTime? Date { get; }

        string Number { get; }
    }
}
