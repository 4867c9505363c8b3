/*
 * Contract for a disposable network-users container that exposes message-box and license-file
 * controllers and loads its data on demand.
 */
using Legislator.Forms.Controllers;
using System;
using Legislator.Security.Network.Controllers;

namespace Legislator.BackstageViewControls.ContainersControls
{
    public interface INetworkUsersContainerControl: IDisposable
    {
        IMessageBoxControllerSingleton MessageBoxController {get;}
        ILicFileControllerSingleton LicFileControllerSingleton { get; }
        void LoadData();
    }
}
