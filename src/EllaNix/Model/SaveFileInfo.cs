namespace EllaNix.Model
{
    /// <summary>
    /// Where a document of the ZSI records system is saved: the service's address, the document's id and the token,
    /// kept in the package as SaveFileInfo.json. The same class as the browser host's (013), which writes the file.
    /// </summary>
    public class SaveFileInfo : VELVENEX.Editor.BrowserPlugin.API.Model.SaveFileInfo
    {
    }
}
