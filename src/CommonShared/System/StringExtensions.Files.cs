using System.IO;

namespace System
{
    /// <summary>
    /// Operacje na plikach i katalogach wywoływane na ścieżce.
    /// </summary>
    public static partial class StringExtensions
    {
        /// <summary>
        /// Czy plik istnieje; null albo pusta ścieżka daje false.
        /// </summary>
        public static bool FileExists(this string path)
        {
            return path.IsNotNullOrEmpty() && File.Exists(path);
        }

        /// <summary>
        /// Czy plik istnieje i nie jest pusty.
        /// </summary>
        public static bool FileExistsAndIsNotEmpty(this string path)
        {
            return path.FileExists() && new FileInfo(path).Length > 0;
        }

        /// <summary>
        /// Usuwa plik; zwraca false, gdy się nie udało.
        /// </summary>
        public static bool FileDelete(this string path)
        {
            try
            {
                File.Delete(path);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Kopiuje plik (nadpisując plik docelowy); zwraca false, gdy się nie udało.
        /// </summary>
        public static bool FileCopy(this string sourcePath, string destinationPath)
        {
            try
            {
                File.Copy(sourcePath, destinationPath, true);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Nazwa pliku z rozszerzeniem
        /// </summary>
        public static string FileGetName(this string path)
        {
            return Path.GetFileName(path);
        }

        /// <summary>
        /// Nazwa pliku bez rozszerzenia
        /// </summary>
        public static string FileGetShortName(this string path)
        {
            return Path.GetFileNameWithoutExtension(path);
        }

        /// <summary>
        /// Rozszerzenie pliku, bez kropki (domyślnie) albo z kropką.
        /// </summary>
        public static string FileGetExt(this string path, bool withoutDot = true)
        {
            var ext = Path.GetExtension(path) ?? string.Empty;
            return withoutDot ? ext.TrimStart('.') : ext;
        }

        public static string FileReadText(this string path)
        {
            return File.ReadAllText(path);
        }

        public static byte[] FileGetBytes(this string path)
        {
            return File.ReadAllBytes(path);
        }

        /// <summary>
        /// Czy plik leży w katalogu tymczasowym systemu (albo w jego podkatalogu <paramref name="subFolder"/>).
        /// </summary>
        public static bool FileIsInTemporary(this string path, string subFolder = null)
        {
            if (path.IsNullOrEmpty())
                return false;
            var temp = Path.GetFullPath(Path.Combine(Path.GetTempPath(), subFolder ?? string.Empty));
            return Path.GetFullPath(path).StartsWith(temp, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Katalog, w którym leży plik
        /// </summary>
        public static string GetDirectory(this string path)
        {
            return Path.GetDirectoryName(path);
        }

        public static bool DirectoryExists(this string path)
        {
            return path.IsNotNullOrEmpty() && Directory.Exists(path);
        }

        /// <summary>
        /// Tworzy katalog, jeżeli go nie ma.
        /// </summary>
        public static void DirectoryCreate(this string path)
        {
            if (!path.DirectoryExists())
                Directory.CreateDirectory(path);
        }

        public static string[] DirectoryGetFiles(this string path, string searchPattern = "*", SearchOption searchOption = SearchOption.TopDirectoryOnly)
        {
            return Directory.GetFiles(path, searchPattern, searchOption);
        }

        /// <summary>
        /// Usuwa katalog razem z zawartością; zwraca false, gdy się nie udało.
        /// </summary>
        public static bool DirectoryDelete(this string path)
        {
            try
            {
                Directory.Delete(path, true);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Usuwa pliki leżące w katalogu (bez podkatalogów); pliki, których nie da się usunąć, zostają.
        /// </summary>
        public static void DirectoryDeleteFiles(this string path)
        {
            if (path.DirectoryExists())
            {
                foreach (var file in Directory.GetFiles(path))
                    file.FileDelete();
            }
        }

        /// <summary>
        /// Obcina wszystko, co stoi przed pierwszym wystąpieniem <paramref name="start"/> (np. BOM przed "&lt;").
        /// </summary>
        public static string TrimBom(this string text, string start)
        {
            if (text.IsNullOrEmpty())
                return text;
            var i = text.IndexOf(start, StringComparison.Ordinal);
            return i > 0 ? text.Substring(i) : text;
        }
    }
}
