namespace GALRIZO.BestiaPlugin.Service
{
    using System.IO;

    /// <summary>
    /// Builds temporary file paths with a chosen extension appended after the name from
    /// GetTempFileName.
    /// </summary>
    public class TempFilesGeneratorService : ITempFilesGeneratorService
    {
        /// <summary>
        /// Metoda służąca do generowania plików tymczasowych. Zwrca ścieżkę tymczasowego pliku, którego rozszeżenie jest przekadane jako parametr.
        /// </summary>
        /// <param name="extension">Rozszeżenie pliku tymczasowego</param>
        /// <returns>Ścieżka tymczasowego pliku.</returns>
        public string GetTempPath(string extension)
        {
            // GetTempFileName creates an empty file and returns a full path, so the returned path
            // names a different file and that empty file is left behind.
            string tempFile = string.Format("{0}.{1}", Path.GetTempFileName(), extension); 
            return Path.Combine(Path.GetTempPath(), tempFile);
        }

        public string GetTempHatmlPath()
        {
            string tempFile = string.Format("{0}.{1}", Path.GetTempFileName(), "html");
            return Path.Combine(Path.GetTempPath(), tempFile);
        }

        public string GetRftTempPath()
        {
            string tempFile = string.Format("{0}.{1}", Path.GetTempFileName(), "rtf");
            return Path.Combine(Path.GetTempPath(), tempFile);
        }
    }
}
