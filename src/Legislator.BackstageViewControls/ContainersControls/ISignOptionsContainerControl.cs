/*
 * Contract for a disposable options panel that loads its data and exposes the configuration file
 * and message box controllers.
 */
using System;

namespace Legislator.BackstageViewControls.ContainersControls
{
    public interface ISignOptionsContainerControl:IDisposable
    {
        Configuration.Controllers.IConfigFileControllerSingleton ConfigFileController { get; }

        Legislator.Forms.Controllers.IMessageBoxControllerSingleton MessageBoxController { get; }

        void LoadData();
    }
}
