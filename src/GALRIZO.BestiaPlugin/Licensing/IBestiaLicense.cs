/*
 * License data: IsValid is a method, while Version, ExpirationDate, TaxNumber and UserLimit are
 * read-only. Only LicenseSerialNumber has a setter.
 */
using System;

namespace GALRIZO.BestiaPlugin.Licensing
{
    public interface IBestiaLicense
    {
        bool IsValid();

        int Version { get; }

        DateTime ExpirationDate { get; }

        string TaxNumber { get; }

        int UserLimit { get; }

        string LicenseSerialNumber { get; set; }
    }
}
