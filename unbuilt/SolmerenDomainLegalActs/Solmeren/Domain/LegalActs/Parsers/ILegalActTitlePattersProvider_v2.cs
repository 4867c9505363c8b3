/*
 * Declares a richer pattern source than ILegalActTitlePattersProvider. Pattern lists can be built
 * from given subject, relation and type words and from a set of legislative bodies. It also
 * returns single pattern strings for subject, relation and type, for type without complaint and
 * judgment, and for wrong words in a number.
 */
using Solmeren.Domain.LegalActs.Model;
using System.Collections.Generic;

namespace Solmeren.Domain.LegalActs.Parsers
{
    public interface ILegalActTitlePattersProvider_v2
    {
        List<string> GetFullTitlePatterns(IEnumerable<ILegislativeBody> legislativeBodies);

        List<string> GetFullTitlePatterns(string subjectWord, IEnumerable<ILegislativeBody> legislativeBodies);

        List<string> GetProtocolPatterns(string subjectWord);

        List<string> GetRealtionInfoFromTitlePatterns(string subjectWord, string relationWord, string typeWord, IEnumerable<ILegislativeBody> legislativeBodies);

        string GetSubjectPattern();

        string GetRelationPattern();
        
        string GetTypePattern();

        string GetTypeWithoutComplaintAndJudgmenPattern();
        string GetWrongWordsInNumber();
    }
}
