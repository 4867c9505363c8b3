/*
 * Contracts for the startup screen. IStartupControllerSingleton extends the base content
 * controller with the latest version date, seven item and tab events matched by seven Raise
 * methods of the same names, a license key validator, and operations that check, download and
 * install versions.
 */
using Legislator.Security.Controllers;
using System;

namespace Legislator.BackstageViewControls.Controllers
{
    /// <summary>
    /// Read-only pair returned by GetLicenseInfo: the text to display and whether the license is
    /// active.
    /// </summary>
    public interface IStartupControllerLicenseInfo
    {
        string Text { get; }
        bool Active { get; }
    }

    public interface IStartupControllerSingleton : ILegislatorContentControlControllerBase
    {
        DateTime LatestVersionDate { get; }

        event EventHandler NewEmptyItemClick;
        event EventHandler BrowseItemClick;
        event EventHandler SollalorItemClick;
        event EventHandler BeltetoItemClick;
        event EventHandler MineroItemClick;
        event EventHandler OpenActivationOptionsTab;
        event EventHandler OpenInstitutionOptionsTab;

        void RaiseNewEmptyItemClick(object sender, EventArgs e);
        void RaiseBrowseItemClick(object sender, EventArgs e);
        void RaiseSollalorItemClick(object sender, EventArgs e);
        void RaiseBeltetoItemClick(object sender, EventArgs e);
        void RaiseMineroItemClick(object sender, EventArgs e);
        void RaiseOpenActivationOptionsTab(object sender, EventArgs e);
        void RaiseOpenInstitutionOptionsTab(object sender, EventArgs e);

        ILicenseKeyValidatorControllerSingleton LicenseKeyValidatorController { get; }

        IStartupControllerLicenseInfo GetLicenseInfo();
        string GetAssemblyInfo();
        void DownloadLegislator();
        void InstallLatestVersion();
        /// <summary>
        /// Returns a bool, so callers can decide between DownloadLegislator and
        /// InstallLatestVersion without an exception path.
        /// </summary>
        bool LegislatorIsUpToDate();
    }
}
