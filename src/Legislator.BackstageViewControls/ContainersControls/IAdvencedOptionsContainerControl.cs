/*
 * Contract for a disposable options panel that loads its data using the log file, configuration
 * file and message box controllers, and raises two events.
 */
using System;

namespace Legislator.BackstageViewControls.ContainersControls
{
    public interface IAdvencedOptionsContainerControl : IDisposable
    {

        Configuration.Controllers.ILogFileControllerSingleton LogFileController { get; }

        Configuration.Controllers.IConfigFileControllerSingleton ConfigFileController { get; }

        Legislator.Forms.Controllers.IMessageBoxControllerSingleton MessageBoxController { get; }



        void LoadData();
        
        /// <summary>
        /// Lets a subscriber respond when the panel asks for the signatures form.
        /// </summary>
        event EventHandler ShowSignaturesForm;

        event EventHandler AdvencedOptionsChanged;

    }
}
