using System;
using System.Diagnostics.CodeAnalysis;
using System.Management;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Policy;
using CommonShared;

namespace Solmeren.CommonClasses
{
  /// <summary>
  /// Informacje z biblioteki służącej tylko za załącznik
  /// </summary>
  public class CustomAssemblyInformation: IAssemblyInformation
  {
    public string Guid { get; }

    public string Company { get; set; }

    /// <summary>
    /// Prawa autorskie
    /// </summary>
    public string Copyright { get; set; }

    /// <summary>
    /// Opis biblioteki
    /// </summary>
    public string Description { get; set; }

    public string DevInfo { get; }

    /// <summary>
    /// Wersja informacyjna
    /// </summary>
    public string InformationalVersion { get; set; }

    /// <summary>
    /// Czy to jest wersja developerska?
    /// </summary>
    public bool IsDeveloperVersion { get; }

    /// <summary>
    /// Produkt
    /// </summary>
    public string Product { get; set; }

    /// <summary>
    /// Nazwa biblioteki
    /// </summary>
    public string Title { get; set; }

    public string Trademark { get; set; }

    /// <summary>
    /// Wersja biblioteki
    /// </summary>
    public string Version { get; set; }

        public Version VersionNumber { get; set; }

    /// <summary>
    /// Metoda zwraca bieżącą datę jako datę kompilacji
    /// </summary>
    public DateTime GetBuildDate()
    {
      // Returns the current time, not any value read from the assembly.
      var result = DateTime.Now;
      return result;
    }
  }
}
