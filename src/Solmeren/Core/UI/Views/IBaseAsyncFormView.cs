/*
 * Lets a form run a callback as an async operation and report progress text. InvokeRequired and
 * Invoke match the signatures on Control, so callers can use them to marshal calls back to the UI
 * thread.
 */
using System;
using Solmeren.Common.Interfeces;

namespace Solmeren.Core.UI.Views
{
    public interface IBaseAsyncFormView:IFormView
    {
        void RunAsyncOperation(AsyncProcessDelegate callback);
        bool InvokeRequired { get; }
        object Invoke(Delegate method, params object[] args);
        void OnAsyncProcessProgressChanged(string text);

        event EventHandler<EventArgs> AsyncProcessCompleted;
        event EventHandler<EventArgs<string>> AsyncProcessProgressChanged;
    }
}
