/*
 * Provides temporary file paths for RTF, for HTML, or for any given extension.
 */
namespace GALRIZO.BestiaPlugin.Service
{
    public interface ITempFilesGeneratorService
    {
        string GetRftTempPath();
        string GetTempHatmlPath();
        string GetTempPath(string extension);
    }
}
