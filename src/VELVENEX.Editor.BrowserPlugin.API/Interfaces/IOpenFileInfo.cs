namespace VELVENEX.Editor.BrowserPlugin.API.Interfaces
{
    /// <summary>
    /// A document to fetch from the web service: where it goes locally, the service's address, the document's id and
    /// the token sent with the call.
    /// </summary>
    public interface IOpenFileInfo : IFilePathInfo, ITokenInfo, IServiceFileInfo
    {
    }
}
