using System;
using Legislator.Security.Models;

namespace Legislator.Security
{
  /// <summary>
  /// Handlers get the key and may set isValid to false with a message; isValid starts true and
  /// message starts empty.
  /// </summary>
  public delegate void ValidateKeyInCrmEventHandler(string key, ref string message, ref bool isValid);
}

namespace Legislator.Security.Controllers
{
  /// <summary>
  /// Singleton controller interface that validates license keys.
  /// </summary>
  public interface ILicenseKeyValidatorControllerSingleton : IDisposable
  {
    /// <summary>
    /// Collection of information about the license key.
    /// </summary>
    LicenseKeyInfo KeyInfo { get; }

    /// <summary>
    /// Blacklist event of license keys.
    /// </summary>
    event ValidateKeyInCrmEventHandler OnBlackList;

    /// <summary>
    /// Returns weather license type (number).
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    LicenseType GetLicenseType(string key);

    /// <summary>
    /// Returns collection of license key information.
    /// </summary>
    /// <param name="key"></param>
    /// <param name="isPlugin"></param>
    /// <returns></returns>
    LicenseKeyInfo GetLicenseKeyInfo(string key, bool isPlugin = false);

    /// <summary>
    /// Is the license key valid.
    /// </summary>
    /// <param name="key"></param>
    /// <param name="taxId"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    bool IsValid(string key, string taxId, LicenseType type);

    /// <summary>
    /// Is the license key valid, with error message.
    /// </summary>
    /// <param name="key"></param>
    /// <param name="taxId"></param>
    /// <param name="type"></param>
    /// <param name="errorMessage"></param>
    /// <param name="isPlugin"></param>
    /// <returns></returns>
    bool IsValid(string key, string taxId, LicenseType type, out string errorMessage, bool isPlugin = false);
  }
}
