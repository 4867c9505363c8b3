/*
 * Package of legal acts for an article of a base act, with publisher, journal, symbol, URL, file
 * size info and a total count.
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
            LegalActs = new List<LegalAct>();
        }

        /// <summary>
        /// Appends through List.AddRange, so LegalActs must still hold a List&lt;LegalAct&gt; such
        /// as the one the constructor creates. The as-cast gives null for any other IList.
        /// </summary>
        public void AddRange(IEnumerable<LegalAct> e)
        {
            (LegalActs as List<LegalAct>).AddRange(e);
        }
    }
}
