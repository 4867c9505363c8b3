/*
 * Supplies the pattern lists LegalActTitleParser tries in order; a null list makes that parser
 * return null.
 */
using System.Collections.Generic;

namespace Solmeren.Domain.LegalActs.Providers
{
    public interface ILegalActTitlePattersProvider
    {
        IEnumerable<string> GetFullTitlePatterns();

        IEnumerable<string> GetRealtionInfoPatterns();
    }
}
