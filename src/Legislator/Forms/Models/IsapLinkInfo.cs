using CommonShared.Enumerations;

namespace Legislator.Forms.Models
{
    /// <summary>
    /// A journal entry and its address in the ISAP service.
    /// </summary>
    public class IsapLinkInfo : IIsapLinkInfo
    {
        public int JournalNumber { get; set; }
        public int JournalPosition { get; set; }
        public JournalType JournalType { get; set; } = JournalType.None;
        public int JournalYear { get; set; }
        public string Url { get; set; } = string.Empty;

        public override string ToString() => Url;
    }
}
