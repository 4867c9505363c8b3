/*
 * Describes one file of a legal act: its name, path and size, plus an attachment number and title
 * that callers may set.
 */
namespace Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces
{
    public interface ILegalActFileInfo
    {
        string FileName { get; }

        string FilePath { get; }

        long FileSize { get; }

        int AttachmentNr { get; set; }

        string AttachmentTitle { get; set; }
    }
}
