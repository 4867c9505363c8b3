namespace Solmeren.Core.UI.Views
{
    /// <summary>
    /// Widok, którym steruje prezenter (PresenterBase).
    /// </summary>
    public interface IView
    {
    }
}
