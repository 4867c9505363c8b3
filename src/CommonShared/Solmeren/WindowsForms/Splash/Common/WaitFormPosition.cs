namespace Solmeren.WindowsForms.Splash.Common
{
    /// <summary>
    /// Położenie okna oczekiwania i okna postępu na ekranie.
    /// </summary>
    public enum WaitFormPosition
    {
        Center,
        CenterOfParent,
        MainWindow,
        RightBottom,
        TopRigth
    }
}
