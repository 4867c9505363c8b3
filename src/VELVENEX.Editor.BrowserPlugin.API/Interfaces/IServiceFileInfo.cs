/*
 * Contract for an object carrying a settable service file Url and Id.
 */
namespace VELVENEX.Editor.BrowserPlugin.API.Interfaces
{
    public interface IServiceFileInfo
    {
        string Url { get; set; }
        string Id { get; set; }
    }
}
