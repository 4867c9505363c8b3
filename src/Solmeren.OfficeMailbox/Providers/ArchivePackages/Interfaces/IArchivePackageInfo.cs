/*
 * Exposes only the file path of a chosen archive package.
 */
namespace Solmeren.OfficeMailbox.Providers.ArchivePackages.Interfaces
{
    public interface IArchivePackageInfo
    {
        string FilePath { get; }
    }
}
