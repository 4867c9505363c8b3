namespace Solmeren.ImageSpliter
{
    static class FilePathExtension
    {
        /// <summary>
        /// Ścieżka w katalogu tymczasowym z nazwą pliku bez rozszerzenia, np. C:\Temp\mapa dla mapa.png.
        /// </summary>
        public static string GetTempPathWithoutExtension(string path)
        {
            return System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetFileNameWithoutExtension(path));
        }
    }
}
