/*
 * Selects an archive package and returns its path info, or saves a package file under a given
 * name.
 */
using Solmeren.OfficeMailbox.Providers.ArchivePackages.Interfaces;

namespace Solmeren.OfficeMailbox.Providers
{
    public interface IArchivePackagesProvider
    {
        IArchivePackageInfo SelectArchivePackage();

        void SaveArchivePackage(string filePath, string fileName);
    }
}
