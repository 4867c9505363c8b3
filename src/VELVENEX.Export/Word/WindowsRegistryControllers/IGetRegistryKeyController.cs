/*
 * Contract for looking up a registry key by its path.
 */
using Microsoft.Win32;

namespace VELVENEX.Export.Word.WindowsRegistryControllers
{
    public interface IGetRegistryKeyController : System.IDisposable
    {
        RegistryKey GetRegistryKey(string keyPath);
    }
}
