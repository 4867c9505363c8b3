/*
 * Declares another title-parsing contract returning concrete LegalActTitle objects. Its parse mode
 * defaults to Regex, and its relation parsing takes no legislative bodies.
 */
using Solmeren.Domain.LegalActs.Model;
using CommonShared.Enumerations;
using System.Collections.Generic;

namespace Solmeren.Domain.LegalActs.Parsers
{
    public interface ILegalActTitleParser_v2
    {
        LegalActTitle GetTitle(string title, TitleParseMode mode = TitleParseMode.Regex);

        LegalActTitle GetTitleWithLegislativeBodies(string title, IEnumerable<ILegislativeBody> legislativeBodies);

        LegalActTitleRelationInfo GetRelationFromTitle(string subject);
    }
}
