/*
 * File description built from given values without touching the disk. Name, path and size are
 * stored exactly as passed, including an empty path or zero size.
 */
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;

namespace Solmeren.OfficeMailbox.Providers.LegalActs
{
    public class LegalActFileToWithdrawInfo : ILegalActFileInfo
    {
        public string FileName { get; private set; }

        public string FilePath { get; private set; }

        public long FileSize { get; private set; }

        public int AttachmentNr { get; set; }

        public string AttachmentTitle { get; set; }

        public LegalActFileToWithdrawInfo(string fileName, string path, long fileSize)
        {
            FileName = fileName;
            FilePath = path;
            FileSize = fileSize;
        }
    }
}
