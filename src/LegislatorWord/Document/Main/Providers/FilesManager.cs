using LegislatorWord.Xml;
using System;
using System.IO;

namespace LegislatorWord.Document.Main.Providers
{
    /// <summary>
    /// Temporary files of the engine, in the same folder as the XML export's (055
    /// XmlExportController: %TEMP%\LegislatorWord).
    /// </summary>
    public class FilesManager : IFilesManager
    {
        public string GetTempFolder()
        {
            return XmlExportController.GetTempFolder();
        }

        public string GetTempFileName(int nr, string extension)
        {
            return XmlExportController.GetTempFileName(nr, extension);
        }

        /// <summary>
        /// Removes the folder an export wrote its XML into (a folder of its own under the temp
        /// folder, see DocumentXmlManager.CreateXML). Folders outside the temp folder, and the
        /// temp folder itself, are left alone; files in use are skipped.
        /// </summary>
        public void ClearTempDirectory(string xmlFilePath)
        {
            if (string.IsNullOrEmpty(xmlFilePath))
            {
                return;
            }
            try
            {
                string dir = Path.GetFullPath(Path.GetDirectoryName(xmlFilePath));
                string temp = Path.GetFullPath(GetTempFolder()).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                if (dir.StartsWith(temp, StringComparison.OrdinalIgnoreCase) && Directory.Exists(dir))
                {
                    Directory.Delete(dir, true);
                }
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
        }
    }
}
