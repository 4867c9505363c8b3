/*
 * Opens a key under HKEY_LOCAL_MACHINE in the registry view that matches the operating system's
 * bitness, and returns the hive root when the path is empty.
 */
using Microsoft.Win32;
using System;

namespace VELVENEX.Export.Word.WindowsRegistryControllers
{
    public class GetRegistryKeyController : IGetRegistryKeyController
    {
        public void Dispose()
        {
        }

        public RegistryKey GetRegistryKey(string keyPath)
        {
            try
            {
                RegistryKey localMachine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32);
                return string.IsNullOrEmpty(keyPath) ? localMachine : localMachine.OpenSubKey(keyPath);
            }
            catch { }
            // Any exception yields null, and OpenSubKey also returns null for a missing key.
            return null;
        }
    }
}
