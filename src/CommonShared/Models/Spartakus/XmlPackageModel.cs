/*
 * Collects legal acts for an XML package, together with article, base act, publisher, journal,
 * symbol, URL and count data.
 */
using CommonShared.Enumerations;
using System.Collections.Generic;

namespace CommonShared.Models.Spartakus
{
    public class XmlPackageModel
    {
        public MetaFileSize MetaFileSize { get; set; }
        public int ArticleId { get; set; }
        public int LegalActBaseId { get; set; }
        public string Publisher { get; set; }
        public string JournalName { get; set; }
        public string LegalActBaseTitle { get; set; }
        public string Symbol { get; set; }
        public string Url { get; set; }
        public int TotalCount { get; set; }
        public IList<LegalAct> LegalActs { get; set; }
        public string ArticleNumber { get; set; }

        public XmlPackageModel()
        {
            // The list is created here so that AddRange can cast it back to List<LegalAct>.
            LegalActs = new List<LegalAct>();
        }

        /// <summary>
        /// If LegalActs was replaced by another IList type, or set to null, the cast gives null and
        /// the call throws NullReferenceException.
        /// </summary>
        public void AddRange(IEnumerable<LegalAct> e)
        {
            (LegalActs as List<LegalAct>)
                .AddRange(e);
        }
    }
}
