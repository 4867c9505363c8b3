/*
 * Treats the presence of the Office key under HKEY_LOCAL_MACHINE as proof that Word is installed.
 */
using VELVENEX.Export.Word.WindowsRegistryControllers;

namespace VELVENEX.Export.Word.WordControllers
{
    public class IsWordInstalledController : IWordIsInstalledController
    {
        public void Dispose()
        {
        }

        public bool IsWordInstalled()
        {
            bool isWordInstalled = false;
            string keyPath = @"SOFTWARE\Microsoft\Office";
            using (GetRegistryKeyController getRegistryKeyController = new GetRegistryKeyController())
            {
                // Only the Office key as a whole is checked, not a subkey specific to Word. A
                // failure to open the key also reads as not installed.
                isWordInstalled = getRegistryKeyController.GetRegistryKey(keyPath) != null;
            }
            return isWordInstalled;
        }
    }
}
