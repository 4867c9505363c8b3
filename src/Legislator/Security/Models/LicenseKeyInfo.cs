/*
 * Parses a raw key string through the licensing library's LicenseKey, using checksum mode and the
 * plugin flag. The fields are filled only when the key passes KeyIsValid. Otherwise they keep
 * their defaults: Type is UNKNOWN, ExpirationDate is DateTime.MinValue, and TaxNumber is null.
 * Exceptions are caught and their message is kept in ExceptionText instead of propagating.
 */
namespace Legislator.Security.Models
{
  using System;
  using Solmeren.Licensing;
  using CommonShared.Extensions;
  
  
  /// <inheritdoc />
  public class LicenseKeyInfo : ILicenseKeyInfo
  {
    /// <inheritdoc />
    public LicenseKeyInfo(string key, bool isPlugin = false)
    {
      this.Key = key;
      this.IsPlugin = isPlugin;
      // A null or empty key leaves IsValid false and every field at its default, with no
      // exception.
      if (key.IsNotNullOrEmpty())
      {
        try
        {
          LicenseKey licenseKey = new LicenseKey(isPlugin, ChecksumTypes.CHECKSUM, key);
          if (licenseKey.IsNotNull())
          {
            this.IsValid = this.KeyIsValid(licenseKey, key);
            if (this.IsValid)
            {
              this.Version = licenseKey.GetNumberElement(LicenseKey.VERSION_INDEX);
              // Only version 2 marks a key as indefinite, and any other version is time-limited.
              this.IndefiniteKey = this.Version == 2;
              DateTime date = licenseKey.GetDateElement(LicenseKey.DATE_INDEX);
              // The time of day is dropped and the key counts as valid through the whole stored
              // day, until 23:59:59.
              this.ExpirationDate = new DateTime(date.Year, date.Month, date.Day, 23, 59, 59);
              // Computed once from the local clock when the object is built, so a long-lived
              // instance never turns expired on its own.
              this.ExpiredKey = DateTime.Now > this.ExpirationDate;
              this.TaxNumber = licenseKey.GetStringElement(LicenseKey.TAXNUMBER_INDEX);
              // The stored number is cast directly, so renumbering LicenseType changes how
              // existing keys decode.
              this.Type = (LicenseType)(licenseKey.GetNumberElement(LicenseKey.LICENSETYPE_INDEX));
              this.UserLimit = licenseKey.GetNumberElement(LicenseKey.USERLIMIT_INDEX);
            }
          }
        }
        catch (Exception ex)
        {
          // Fields assigned before the exception keep their values.
          this.IsValid = false;
          this.ExceptionText = ex.Message;
        }
      }
    }

    /// <inheritdoc />
    public string Key { get; private set; }

    /// <inheritdoc />
    public int Version { get; private set; }

    /// <inheritdoc />
    public bool IndefiniteKey { get; private set; }

    /// <inheritdoc />
    public bool ExpiredKey { get; private set; }

    /// <inheritdoc />
    public DateTime ExpirationDate { get; private set; }

    /// <inheritdoc />
    public string TaxNumber { get; private set; }

    /// <inheritdoc />
    public LicenseType Type { get; private set; }

    /// <inheritdoc />
    public int UserLimit { get; private set; }

    /// <inheritdoc />
    public bool IsValid { get; private set; }

    /// <inheritdoc />
    public bool IsPlugin { get; private set; }

    /// <inheritdoc />
    public string ExceptionText { get; }

    /// <inheritdoc />
    public void Dispose()
    {
    }

    /// <summary>
    /// Key is valid plus tax number cannot start with 0
    /// </summary>
    /// <param name="licenseKey"></param>
    /// <param name="key"></param>
    /// <returns></returns>
    private bool KeyIsValid(LicenseKey licenseKey, string key)
    {
      bool isValid = licenseKey.IsValid(key);
      // A tax number beginning with "0" is rejected even when the checksum passes.
      if (isValid && licenseKey.GetStringElement(LicenseKey.TAXNUMBER_INDEX).StartsWith("0"))
      {
        return false;
      }
      return isValid;
    }
  }
}
