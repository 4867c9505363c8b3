/*
 * File info that can also be stored in and loaded from zipx files.
 */
namespace VELVENEX.Editor.BrowserPlugin.API.Interfaces
{
    public interface ISaveFileInfo : IOpenFileInfo
    {
        void SaveToZipx(string zipxFilePath);

        void LoadFromZipx(string zipxFilePath);
    }
}
