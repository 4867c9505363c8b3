using System;

namespace Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls
{
    /// <summary>
    /// Type-selection page view exposing the chosen wizard type, plus events for changing the type
    /// and moving on.
    /// </summary>
    public interface IRequestTypeControlView : IBaseRequestControl
    {

        /// <summary>
        /// Nullable, so callers must handle the case where no type is available.
        /// </summary>
        WizardTypes? RequestType { get; }
        event EventHandler<EventArgs> GoToNext;
        event EventHandler<EventArgs> RequestTypeHasChanged;
        bool IsInPilotProgram();
    }
}
