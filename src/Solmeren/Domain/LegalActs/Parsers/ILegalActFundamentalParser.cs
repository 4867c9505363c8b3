/*
 * Declares parsing one string into a list of LegalActFundamental entries.
 */
using Solmeren.Domain.LegalActs.Model;
using System.Collections.Generic;

namespace Solmeren.Domain.LegalActs.Parsers
{
    public interface ILegalActFundamentalParser
    {
        List<LegalActFundamental> Execute(string legalActFundamental);
    }
}
