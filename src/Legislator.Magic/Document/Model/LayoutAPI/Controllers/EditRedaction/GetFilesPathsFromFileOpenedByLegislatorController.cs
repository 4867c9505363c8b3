/*
 * Classifies a .docx by its folder and by a config.txt file in the same folder. Documents in a
 * folder whose name holds the marker string are sorted into three cases: unsaved with no config,
 * saved, or opened from a "Redaction" folder. The first line of config.txt holds the path of an
 * external zipx file. Each check tests the disk again when it is called.
 */
using System;
using System.IO;
using System.Linq;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.EditRedaction
{
    public class GetFilesPathsFromFileOpenedByLegislatorController
    {
        private string documentDirectoryName;
        private string configFilePath;

        /// <summary>
        /// Only the paths are fixed here; the file is not opened until a check or
        /// GetExternalZipxFilePath runs.
        /// </summary>
        public GetFilesPathsFromFileOpenedByLegislatorController(string docxFilePath)
        {
            this.documentDirectoryName = Path.GetDirectoryName(docxFilePath);
            this.configFilePath = Path.Combine(this.documentDirectoryName, "config.txt");
        }

        public bool IsDocumentNotSavedAndHasBeenCreatedAndOpenedByLegislator()
        {
            bool result = false;

            if (this.documentDirectoryName.Contains("Magic!@#$") && !File.Exists(this.configFilePath))
            {
                result = true;
            }

            return result;
        }

        public bool IsDocumentAlreadySavedAndHasBeenOpenedOnlyByLegislator()
        {
            bool result = false;

            // The && operators read config.txt only after File.Exists succeeds; for
            // "C:\Redaction\a.zipx" the folder contains "Redaction", so this returns false and the
            // next check returns true.
            if (this.documentDirectoryName.Contains("Magic!@#$") && File.Exists(this.configFilePath) && !Path.GetDirectoryName(this.GetExternalZipxFilePath()).Contains("Redaction"))
            {
                result = true;
            }

            return result;
        }

        public bool IsDocumentOpenedByLegislatorFromRedaction()
        {
            bool result = false;

            if (this.documentDirectoryName.Contains("Magic!@#$") && File.Exists(this.configFilePath) && Path.GetDirectoryName(this.GetExternalZipxFilePath()).Contains("Redaction"))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Only the first line is read; if the file is empty, ReadLine returns null, and if it is
        /// missing, StreamReader throws.
        /// </summary>
        public string GetExternalZipxFilePath()
        {
            string externalZipxFilePath = string.Empty;

            using (StreamReader streamReader = new StreamReader(this.configFilePath))
            {
                externalZipxFilePath = streamReader.ReadLine();
            }

            return externalZipxFilePath;
        }
    }
}
