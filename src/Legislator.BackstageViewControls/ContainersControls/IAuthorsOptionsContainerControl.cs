/*
 * Contract for a disposable, dockable options panel that loads its data and reaches the
 * configuration, message box, dialog, mailbox helper and legal act type controllers through
 * read-only properties.
 */
using System;

namespace Legislator.BackstageViewControls.ContainersControls
{
    public interface IAuthorsOptionsContainerControl:IDisposable
    {
        Configuration.Controllers.IConfigFileControllerSingleton ConfigFileController { get; }

        Legislator.Forms.Controllers.IMessageBoxControllerSingleton MessageBoxController { get; }

        Legislator.Forms.Controllers.ILegislativeBodyDialogFormControllerSingleton DialogController { get; }

        Configuration.Controllers.IOfficeMailboxHelperControllerSingleton OfficeMailboxHelper { get; }

        Legislator.Forms.Controllers.ILegalActTypesDialogFormControllerSingleton LegalActTypesController { get; }

        void LoadData();

        /// <summary>
        /// Settable so the host can dock the panel inside its container.
        /// </summary>
        System.Windows.Forms.DockStyle Dock { get; set; }
        
    }
}
