using Solmeren.Common.Enumerations;
using Solmeren.Zipx.Package;
using Ionic.Zip;
using Newtonsoft.Json;
using System;
using System.IO;

namespace Solmeren.Zipx
{
  /// <summary>
  /// Details shown for one entry of the recently-opened list. Only FileName is left out of JSON;
  /// the other properties are serialized.
  /// </summary>
  public class RecentlyUsedFileInfo : IRecentlyUsedFileInfo
  {
    /// <summary>
    /// Nazwa pliku
    /// </summary>
    [JsonIgnore]
    public string FileName
    {
      get
      {
        if (!string.IsNullOrWhiteSpace(this.FilePath))
        {
          return Path.GetFileName(this.FilePath);
        }

        return string.Empty;
      }
    }

    /// <summary>
    /// Ścieżka do pliku
    /// </summary>
    public string FilePath { get; set; }

    /// <summary>
    /// Data ostatniej modyfikacji
    /// </summary>
    public DateTime ModifyDate { get; set; }

    /// <summary>
    /// Określa czy wpis został przypiętę do listy ostatnich plików
    /// </summary>
    public bool Pinned { get; set; }

    /// <summary>
    /// Określa czy plik jest w trybie konsolidacji
    /// </summary>
    public bool IsConsolidation { get; set; }

    /// <summary>
    /// Określa czy plik jest w trybie nowelizacji
    /// </summary>
    public bool IsAmendment { get; set; }

    /// <summary>
    /// Określa czy plik ma ustawiony tryb śledzeniem zmian
    /// </summary>
    public bool IsTrackingChanges { get; set; }

    /// <summary>
    /// Określa czy plik jest w formacie eMagic
    /// </summary>
    public bool IsMagic { get; set; }

    /// <summary>
    /// Określa czy plik jest w formacie eMagic dla Rządu
    /// </summary>
    public bool IsMagicGov { get; set; }

    /// <summary>
    /// Określa czy plik jest zablokowany
    /// </summary>
    public bool IsBlocked { get; set; }

    /// <summary>
    /// Określa czy plik jest opatrzony podpisem elektronicznym
    /// </summary>
    public bool IsSigned { get; set; }

    /// <summary>
    /// Określa czy plik ma parafy cyfrowe
    /// </summary>
    public bool HasInitials { get; set; }


    /// <summary>
    /// Określa tytuł zmienionego dokumentu
    /// </summary>
    public string Title { get; set; }

    /// <summary>
    /// Określa czy plik jest chroniony hasłem
    /// </summary>
    public bool HasPassword { get; set; }

    public DateTime Created { get; set; }

    public string Creator { get; set; }

    public string Modifier { get; set; }

    /// <summary>
    /// Ostatni dostęp do pliku
    /// </summary>
    public DateTime LastAccessTime { get; set; }

    /// <summary>
    /// BESTIAN-1600
    /// Określa czy plik jest nowelizacją Bestian
    /// </summary>
    public bool IsBestiaAmendment { get; set; }

    /// <summary>
    /// MinValue marks a date that has not been read from the file yet. An empty Title keeps the
    /// list from seeing null before the package is read.
    /// </summary>
    public RecentlyUsedFileInfo()
    {
      this.ModifyDate = DateTime.MinValue;
      this.Created = DateTime.MinValue;
      this.LastAccessTime = DateTime.MinValue;
      this.Title = string.Empty;
    }
  }
}
