/*
 * Contract for a disposable controller that returns an IWindowsUserProfile and exposes the config
 * file controller.
 */
using Legislator.BackstageViewControls.Models;
using Legislator.Configuration.Controllers;
using System;

namespace Legislator.BackstageViewControls.Controllers
{
    public interface IGetWindowsUserProfileController: IDisposable
    {
        IWindowsUserProfile GetWindowsUserProfile();

        IConfigFileControllerSingleton ConfigFileController { get; }
    }
}
