/*
 * Extension helpers that read an assembly's file name, its version as text or as a Version, and
 * its informational version attribute.
 */
using System.IO;


namespace System.Reflection
{
  public static class AssemblyExtensions
  {
    /// <summary>
    /// Metoda pobiera nazwę pliku biblioteki klas
    /// </summary>
    public static string GetAssemblyFileName(this Assembly assembly)
    {
      return Path.GetFileName(assembly.CodeBase);
    }

    /// <summary>
    /// Metoda pobiera nazwę pliku biblioteki klas
    /// </summary>
    public static string GetAssemblyFileNameWithoutExtension(this Assembly assembly)
    {
      return Path.GetFileNameWithoutExtension(assembly.CodeBase);
    }

    public static string GetAssemblyVersion(this Assembly assembly)
    {
      return assembly.GetName().Version.ToString();
    }

    public static Version GetVersion(this Assembly assembly)
    {
      // The version is turned into text and parsed again, so the caller gets a new Version object
      // with the same numbers.
      return new Version(assembly.GetName().Version.ToString());
    }

    public static string GetInformationalVersion(this Assembly asm)
    {
      if (asm.IsNull())
        return string.Empty;

      var attributes = asm.GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false);
      // An assembly without the attribute gives an empty string; if there are several, the first
      // one returned is used.
      if (attributes.Length == 0)
      {
        return "";
      }
      return ((AssemblyInformationalVersionAttribute)attributes[0]).InformationalVersion;
    }
  }
}
