namespace Solmeren.ImageSpliter
{
    /// <summary>
    /// Plik jednej części podzielonego obrazu: numer obszaru (0 to miniatura z legendą), ścieżka i
    /// rozmiar w pikselach.
    /// </summary>
    public class ImagePart
    {
        public int NR { get; set; }
        public string Path { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
