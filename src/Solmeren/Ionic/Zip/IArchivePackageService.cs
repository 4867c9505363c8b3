using System.Collections.Generic;

namespace Ionic.Zip
{
    /// <summary>
    /// Odczyt listy plików folderu paczki i usuwanie pliku z paczki (zip) wskazanej ścieżką.
    /// </summary>
    public interface IArchivePackageService
    {
        IEnumerable<string> GetFilesFromPath(string packagePath, string folderInPackage);

        bool RemoveFile(string packagePath, string folderInPackage);
    }
}
