/*
 * Nine themes with implicit values 0 through 8, so reordering them changes their numbers.
 */
namespace Solmeren.WindowsForms.Splash.Common
{
    /// <summary>
    /// Kolorystyka ekranu startowego.
    /// </summary>
    public enum MetroSplashTheme
    {
        Light,
        Green,
        Sea,
        VioletLight,
        Blue,
        Violet,
        Dark,
        Gray,
        Red
    }
}
