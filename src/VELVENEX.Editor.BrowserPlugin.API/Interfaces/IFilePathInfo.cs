/*
 * Holds a single file path; FilePathInfo implements it.
 */
namespace VELVENEX.Editor.BrowserPlugin.API.Interfaces
{
    public interface IFilePathInfo
    {
        string FilePath { get; set; }
    }
}
