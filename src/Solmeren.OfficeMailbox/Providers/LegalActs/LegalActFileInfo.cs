/*
 * Describes a file on disk by its name, full path and size, with a settable attachment number and
 * title.
 */
using System;
using System.IO;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;

namespace Solmeren.OfficeMailbox.Providers.LegalActs
{
    public class LegalActFileInfo : ILegalActFileInfo
    {
        public string FileName { get; private set; }

        public string FilePath { get; private set; }

        public long FileSize { get; private set; }

        public int AttachmentNr { get; set; }

        public string AttachmentTitle { get; set; }

        public LegalActFileInfo(string filePath, string saveAssFileName = "")
        {
            if (string.IsNullOrEmpty(filePath))
            {
                throw new Exception("Ścieżka do pliku jest nieprawidłowa!");
            }

            Initialize(filePath, saveAssFileName);
        }

        private void Initialize(string filePath, string saveAssFilename)
        {
            // FileInfo.Length throws when the file does not exist, so the file must exist at
            // construction. A non-empty override replaces only the name; path and size still come
            // from the real file.
            FileInfo file = new FileInfo(filePath);

            FileName = file.Name;

            if (!string.IsNullOrEmpty(saveAssFilename))
            {
                FileName = saveAssFilename;
            }

            FilePath = file.FullName;
            FileSize = file.Length;
        }
    }
}
