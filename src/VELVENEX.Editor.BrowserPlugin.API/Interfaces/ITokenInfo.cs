/*
 * Contract for any object that carries a single settable string Token.
 */
namespace VELVENEX.Editor.BrowserPlugin.API.Interfaces
{
    public interface ITokenInfo
    {
        string Token { get; set; }
    }
}
