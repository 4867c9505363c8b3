/*
 * Contract for reporting whether Word appears to be installed.
 */
namespace VELVENEX.Export.Word.WordControllers
{
    public interface IWordIsInstalledController : System.IDisposable
    {
        bool IsWordInstalled();
    }
}
