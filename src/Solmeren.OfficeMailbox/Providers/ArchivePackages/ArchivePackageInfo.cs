/*
 * Holds the path of an archive package and throws at construction when the path is null or empty.
 */
using System;
using Solmeren.OfficeMailbox.Providers.ArchivePackages.Interfaces;

namespace Solmeren.OfficeMailbox.Providers.ArchivePackages
{
    public class ArchivePackageInfo : IArchivePackageInfo
    {
        public string FilePath { get; private set; }

        public ArchivePackageInfo(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                throw new Exception("Nie podano lokalizacji paczki archiwalnej!");
            }

            FilePath = filePath;
        }
    }
}
