/*
 * Declares a parameterless void delegate, the callback type that
 * IBaseAsyncFormView.RunAsyncOperation takes.
 */
namespace Solmeren.Core.UI
{
    public delegate void AsyncProcessDelegate();
}
