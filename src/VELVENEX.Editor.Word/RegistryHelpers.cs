/*
 * Reads values from HKEY_LOCAL_MACHINE, opening the registry view that matches the operating
 * system's bitness; any exception on the way yields null instead of propagating.
 */
using System;
using Microsoft.Win32;

namespace VELVENEX.Editor.Word
{
    internal static class RegistryHelpers
    {
        public static RegistryKey GetRegistryKey()
        {
            return GetRegistryKey(null);
        }

        public static RegistryKey GetRegistryKey(string keyPath)
        {
            try
            {
                RegistryKey registryKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32);
                // A null or empty path returns the base key itself.
                return keyPath.IsNullOrEmpty() ? registryKey : registryKey.OpenSubKey(keyPath);
            }
            catch { }
            return null;
        }

        public static object GetRegistryValue(string keyPath, string keyName)
        {
            try
            {
                RegistryKey registryKey = GetRegistryKey(keyPath);
                // A missing subkey makes OpenSubKey return null, so GetValue throws and the catch
                // turns that into a null result.
                return registryKey.GetValue(keyName);
            }
            catch { }
            return null;
        }
    }
}
