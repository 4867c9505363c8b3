/*
 * Plain settable data holder, returned in lists by ILegalActFundamentalParser.Execute.
 */
using System;

namespace Solmeren.Domain.LegalActs.Model
{
    public class LegalActFundamental
    {
        public string ArtNumber { get; set; }
        public string Contents { get; set; }
        public string FullTitle { get; set; }
        public DateTime? Date { get; set; }
    }
}
