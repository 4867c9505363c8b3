/*
 * Temp-folder helpers: locate the folder, name numbered files, clear it.
 */
namespace LegislatorWord.Document.Main.Providers
{
    public interface IFilesManager
    {
        string GetTempFolder();
        string GetTempFileName(int nr, string extension);
        void ClearTempDirectory(string xmlFilePath);
    }
}
