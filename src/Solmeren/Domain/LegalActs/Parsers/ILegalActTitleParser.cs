/*
 * Declares title and relation parsing, matching legislative body names in the text against the
 * passed collection.
 */
using System.Collections.Generic;
using Solmeren.Domain.LegalActs.Model;

namespace Solmeren.Domain.LegalActs.Parsers
{
    public interface ILegalActTitleParser
    {
        ILegalActTitle GetTitle(string title, IEnumerable<ILegislativeBody> legislativeBodies);

        ILegalActTitleRelationInfo GetRelation(string subject, IEnumerable<ILegislativeBody> legislativeBodies);
    }
}
