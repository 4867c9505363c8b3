/*
 * Describes an edit form view that also runs async work: a presenter sets state through write-only
 * flags and handles the submit, cancel, close and loading events the view raises. Close is also
 * inherited through IFormView, and one public method can implement both.
 */
using System;
using Solmeren.Core.UI.Views;

namespace Solmeren.Core.UI
{
    public interface IEditFormView : IBaseFormView, IBaseAsyncFormView
    {
        bool IsModyfied { set; }
        bool CancelClosing { set; }
        bool Reopen { set; }
        void SetEditMode();
        void Close();
        void DisplayValidationError(string message);
        /// <summary>
        /// The choice comes back as a DirtyObjectCloseResult.
        /// </summary>
        DirtyObjectCloseResult DisplayDirtyObjectWarningMessage();

        event EventHandler<EventArgs> Submit;
        event EventHandler<EventArgs> Cancel;
        event EventHandler<EventArgs> SubmitAndCancel;
        event EventHandler<EventArgs> SubmitAndNew;
        event EventHandler<EventArgs> BeforeClose;
        event EventHandler<EventArgs> SetValues;
        event EventHandler<EventArgs> LoadDictionaries;
    }
}
