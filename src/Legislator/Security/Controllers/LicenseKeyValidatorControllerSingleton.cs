/*
 * Checks a license key against an institution's tax ID and a requested license type, and returns a
 * flag with a user-facing message. IsValid parses the key into a LicenseKeyInfo and stores it in
 * KeyInfo. It then runs its checks in a fixed order: signature, tax number, expiry, build date,
 * type, and finally the OnBlackList subscribers. The first check that fails sets the message and
 * skips the rest. IsValid and GetLicenseKeyInfo both replace KeyInfo, so it holds the details of
 * the last non-empty key parsed. GetLicenseType parses without storing anything.
 */
using System;
using Solmeren.Common.Extensions;
using CommonShared;
using CommonShared.Extensions;
using Legislator.Security.Models;

namespace Legislator.Security.Controllers
{
  /// <summary>
  /// Singleton controller that validates license keys and stores license information.
  /// </summary>
  public class LicenseKeyValidatorControllerSingleton : ILicenseKeyValidatorControllerSingleton
  {
    /// <summary>
    /// Collection of information about the license key.
    /// </summary>
    public LicenseKeyInfo KeyInfo { get; private set; }

    /// <inheritdoc />
    public event ValidateKeyInCrmEventHandler OnBlackList;

    /// <inheritdoc />
    public void Dispose()
    {
    }

    /// <inheritdoc />
    public LicenseType GetLicenseType(string key)
    {
      // An invalid key leaves Type at its default of 0 (UNKNOWN), and any exception also ends in
      // UNKNOWN.
      try
      {
        // The parsed info is temporary and never replaces KeyInfo.
        using (LicenseKeyInfo keyInfo = new LicenseKeyInfo(key))
        {
          return keyInfo.Type;
        }
      }
      catch
      {
      }
      return LicenseType.UNKNOWN;
    }

    /// <inheritdoc />
    public bool IsValid(string key, string taxId, LicenseType type)
    {
      // The message is discarded and isPlugin takes its default of false.
      return this.IsValid(key, taxId, type, out string errorMessage);
    }

    /// <inheritdoc />
    public bool IsValid(string key, string taxId, LicenseType type, out string errorMessage, bool isPlugin = false)
    {
      bool isValid = true;
      errorMessage = string.Empty;

      // A null or empty key returns false with an empty message and leaves KeyInfo untouched.
      if (key.IsNotNullOrEmpty())
      {
        try
        {
          AssemblyInformation ainfo = new AssemblyInformation();
          // The build date matters only to the indefinite-key check below.
          DateTime buildDate = ainfo.GetBuildDate();
          // KeyInfo is replaced before any check, so after a rejection callers can still read the
          // rejected key's details.
          this.KeyInfo = new LicenseKeyInfo(key, isPlugin);
          if (!this.KeyInfo.IsValid)
          {
            errorMessage = "Nieprawidłowy klucz.";
            isValid = false;
          }
          else if (this.KeyInfo.TaxNumber != taxId)
          {
            errorMessage = $"NIP w kluczu niezgodny z NIPem instytucji - Instytucja: {taxId}, Klucz: {KeyInfo.TaxNumber}.";
            isValid = false;
          }
          else if (!this.KeyInfo.IndefiniteKey && this.KeyInfo.ExpiredKey)
          {
            // This branch is reached only for a time-limited key whose end-of-day expiration has
            // passed.
            errorMessage = $"Klucz utracił ważność: {this.KeyInfo.ExpirationDate.GetDateName()}. Skontaktuj się z Biurem Obsługi Klienta SOLMEREN PRO.";
            isValid = false;
          }
          else if (this.KeyInfo.IndefiniteKey && this.KeyInfo.ExpiredKey && buildDate > this.KeyInfo.ExpirationDate)
          {
            // An expired indefinite key still accepts builds dated up to its expiration moment;
            // only a later build is refused here.
            errorMessage = $"Używasz nowszej wersji programu. Klucz uprawnia Cię, do używania wersji wydanej przed: {this.KeyInfo.ExpirationDate.GetDateName()}.";
            isValid = false;
          }
          else if (!LicenseTypeIsValid(type, this.KeyInfo.Type))
          {
            // The three standard types accept each other, and every other type must match exactly.
            errorMessage = $"Klucz nie jest przeznaczony dla tej wersji Legislator. Zastosowano klucz '{KeyInfo.Type.GetDescription()}' do wersji {type.GetDescription()}.";
            isValid = false;
          }
          else if (!KeyIsOnBlackList(key, out errorMessage))
          {
            // The subscribers' message, not a fixed text, is what the caller receives.
            isValid = false;
          }
        }
        catch (Exception ex)
        {
          if (ex.IsNotNull())
          {
            // Any exception yields false with the message as it stood, which is usually empty.
            isValid = false;
          }
        }
      }
      else
      {
        isValid = false;
      }
      return isValid;
    }

    /// <inheritdoc />
    public LicenseKeyInfo GetLicenseKeyInfo(string key, bool isPlugin = false)
    {
      if (key.IsNotNullOrEmpty())
      {
        // With an empty key the previous KeyInfo is returned, which is null if nothing has been
        // parsed yet.
        this.KeyInfo = new LicenseKeyInfo(key, isPlugin);
      }

      return this.KeyInfo;
    }

    /// <summary>
    /// Invokes action that detects if key is on blacklist
    /// </summary>
    /// <param name="key"></param>
    private bool KeyIsOnBlackList(string key, out string errorMessage)
    {
      errorMessage = string.Empty;
      bool isValid = true;

      // With no subscribers the key stays valid. With several subscribers, each one receives the
      // same ref variables, so it sees the values the previous one set.
      this.OnBlackList?.Invoke(key, ref errorMessage, ref isValid);

      return isValid;
    }

    /// <summary>
    /// Check if key do licence key info type is valid for the given type
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private bool LicenseTypeIsValid(LicenseType type, LicenseType keyInfoLicenseType)
    {
      // For example, requesting NETWORK with a STATIONS key passes, PREMIUM with PREMIUM passes,
      // and PREMIUM with a NETWORK key fails.
      if (this.IsStandardKey(type))
      {
        if (this.IsStandardKey(keyInfoLicenseType))
        {
          return true;
        }
      }
      else if (type == keyInfoLicenseType)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Check if license type is standard key
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private bool IsStandardKey(LicenseType type)
    {
      // Aliases such as Standard, Professional or OnePerKey share these values, so they count as
      // standard too.
      return type == LicenseType.STATIONS || type == LicenseType.NETWORK || type == LicenseType.NO_LIMIT;
    }
  }
}
