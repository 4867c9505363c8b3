/*
 * Turns a title preview, which holds a type enum and an optional legislative body id, into a full
 * LegalActTitle. Both are resolved through injected providers, and number, date and subject are
 * copied unchanged. A null preview yields null.
 */
namespace Solmeren.Domain.LegalActs.Creators
{
    using System;

    using Solmeren.Domain.LegalActs.Model;
    using Solmeren.Domain.LegalActs.Providers;
    using CommonShared.Enumerations;

    public class LegalActTitleCreator : ILegalActTitleCreator
    {
        private readonly ILegalActTypeProvider _typeProvider;
        private readonly ILegislativeBodyProvider _legislativeBodyProvider;

        public LegalActTitleCreator(ILegalActTypeProvider typeProvider, ILegislativeBodyProvider legislativeBodyProvider)
        {
            if (legislativeBodyProvider == null)
                throw new ArgumentNullException("legislativeBodyProvider");

            if (typeProvider == null)
                throw new ArgumentNullException("typeProvider");

            _legislativeBodyProvider = legislativeBodyProvider;
            _typeProvider = typeProvider;
        }

        public ILegalActTitle CreateFrom(ILegalActTitlePreview preview)
        {
            if (preview == null)
            {
                return null;
            }

            var result = new LegalActTitle();
            // The preview's enum converts implicitly and so selects the provider's nullable-enum
            // overload.
            result.Type = this._typeProvider.GetBy(preview.Type);
            result.Number = preview.Number;
            // The body lookup runs only when an id is present; otherwise LegislativeBody stays
            // null.
            if (preview.LegislativeBodyId.HasValue)
            {
                result.LegislativeBody = this._legislativeBodyProvider.GetById(preview.LegislativeBodyId.Value);
            }

            result.Date = preview.Date;
            result.Subject = preview.Subject;

            return result;
        }
    }
}
