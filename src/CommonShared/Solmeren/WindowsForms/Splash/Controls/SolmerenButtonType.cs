namespace Solmeren.WindowsForms.Splash.Controls
{
    /// <summary>
    /// Wygląd przycisku SolmerenButton.
    /// </summary>
    public enum SolmerenButtonType
    {
        Standard,
        Selected,
        Decorator
    }
}
