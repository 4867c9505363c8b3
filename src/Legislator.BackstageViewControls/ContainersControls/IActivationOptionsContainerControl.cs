/*
 * Contract for a disposable options panel that loads its data, validates a standard key and
 * exposes the configuration, message box and license-key validator controllers it relies on.
 */
using System;

namespace Legislator.BackstageViewControls.ContainersControls
{
    public interface IActivationOptionsContainerControl : IDisposable
    {
        Configuration.Controllers.IConfigFileControllerSingleton ConfigFileController { get; }

        Legislator.Forms.Controllers.IMessageBoxControllerSingleton MessageBoxController { get; }

        Security.Controllers.ILicenseKeyValidatorControllerSingleton LicenseKeyValidatorController { get; }

        void LoadData();

        bool ValidateOnEnter { get; set; }

        bool ValidateStandardKey();

        /// <summary>
        /// Read-only flags telling callers whether a user name and a password are present.
        /// </summary>
        bool UserNameIsNotNull { get; }

        bool PasswordIsNotNull { get; }
    }
}
