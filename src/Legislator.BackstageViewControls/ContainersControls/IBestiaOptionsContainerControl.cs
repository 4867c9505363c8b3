/*
 * Contract for a disposable options panel that loads its data and exposes the configuration file
 * controller.
 */
using System;

namespace Legislator.BackstageViewControls.ContainersControls
{
    public interface IBestiaOptionsContainerControl : IDisposable
    {
        Configuration.Controllers.IConfigFileControllerSingleton ConfigFileController { get; }

        void LoadData();

    }
}
