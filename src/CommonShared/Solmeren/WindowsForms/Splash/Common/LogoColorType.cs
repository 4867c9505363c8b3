namespace Solmeren.WindowsForms.Splash.Common
{
    /// <summary>
    /// Kolor logo programu na ekranie startowym: oryginalny albo przekształcony.
    /// </summary>
    public enum LogoColorType
    {
        Orginal,
        White,
        GrayScale,
        Black
    }
}
