/*
 * Adds error and info message display to a view.
 */
namespace Solmeren.Core.UI.Views
{
    public interface IBaseFormView : IView
    {
        void ShowErrorMessage(string message);
        void ShowInfoMessage(string message);
    }
}
