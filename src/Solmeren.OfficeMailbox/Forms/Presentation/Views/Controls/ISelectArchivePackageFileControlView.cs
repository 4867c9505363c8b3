/*
 * Archive file page view. The path is write-only, for display, and SelectFile is raised when the
 * user asks to pick a file.
 */
using System;

namespace Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls
{
    public interface ISelectArchivePackageFileControlView : IBaseRequestControl
    {
        string FilePath { set; }

        event EventHandler<EventArgs> SelectFile;
    }
}
