/*
 * Adds a read-only Header string to the base form view.
 */
namespace Solmeren.Core.UI.Views
{
    public interface IBaseHeaderFormView : IBaseFormView, IView
    {
        string Header { get; }
      
    }
}
