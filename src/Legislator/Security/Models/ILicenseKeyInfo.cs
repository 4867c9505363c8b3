namespace Legislator.Security.Models
{
  using System;
  
  
  /// <summary>
  /// The LicenseKeyInfo provides complete collection of license details.
  /// </summary>
  public interface ILicenseKeyInfo : IDisposable
  {
    /// <summary>
    /// The used license key.
    /// </summary>
    string Key { get; }
    
    /// <summary>
    /// The key version.
    /// </summary>
    int Version { get; }
    
    /// <summary>
    /// Key has no expiration date.
    /// </summary>
    bool IndefiniteKey { get; }
    
    /// <summary>
    /// True if key has expired.
    /// </summary>
    bool ExpiredKey { get; }
    
    /// <summary>
    /// The date on which license key lose it's validity.
    /// </summary>
    DateTime ExpirationDate { get; }
    
    /// <summary>
    /// Tax ID of the institution that license key was generated for.
    /// </summary>
    string TaxNumber { get; }
    
    /// <summary>
    /// Type of license key.
    /// </summary>
    LicenseType Type { get; }
    
    /// <summary>
    /// Number of licenses defined by a license key.
    /// </summary>
    int UserLimit { get; }
    
    /// <summary>
    /// License key is valid in cryptographic way.
    /// </summary>
    bool IsValid { get;  }

    /// <summary>
    /// Return an error text if an exception has occured.
    /// </summary>
    string ExceptionText { get; }
  }
}
