using CommonShared.Enumerations;
using Legislator.Forms.Models;

namespace Legislator.Forms
{
    /// <summary>
    /// <see cref="IIsapControllerSingleton"/>: the ISAP address of an entry of the Journal of Laws (WDU) or of Monitor
    /// Polski (WMP); the service holds no other journal, so those give an empty link. The last entry asked for is kept.
    /// </summary>
    public class IsapControllerSingleton : IIsapControllerSingleton
    {
        private const string ISAP_DOCUMENT_URL = "https://isap.sejm.gov.pl/isap.nsf/DocDetails.xsp?id={0}{1}{2:D3}{3:D4}";

        private IsapLinkInfo linkInfo = new IsapLinkInfo();

        public string GetIsapLink() => linkInfo.Url;

        public IIsapLinkInfo GetIsapLinkInfo() => linkInfo;

        public string GetIsapLink(int journalYear, int journalNumber, int journalPosition, JournalType journalType)
        {
            string prefix = journalType == JournalType.DzU ? "WDU" : journalType == JournalType.MP ? "WMP" : null;
            linkInfo = new IsapLinkInfo
            {
                JournalYear = journalYear,
                JournalNumber = journalNumber,
                JournalPosition = journalPosition,
                JournalType = journalType,
                Url = prefix == null ? string.Empty : string.Format(ISAP_DOCUMENT_URL, prefix, journalYear, journalNumber, journalPosition)
            };
            return linkInfo.Url;
        }

        public void Dispose()
        {
        }
    }
}
