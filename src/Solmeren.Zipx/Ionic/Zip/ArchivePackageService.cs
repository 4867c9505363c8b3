/*
 * Gives callers an instance interface for listing archive entries under a folder and removing one
 * entry, passing both arguments straight to the static archive helper.
 */
using System.Collections.Generic;


namespace Ionic.Zip
{
    public class ArchivePackageService : IArchivePackageService
    {
        public IEnumerable<string> GetFilesFromPath(string packagePath, string folderInPackage)
        {
            return ArchiveHelper.GetFilesFromPath(packagePath, folderInPackage);
        }

        public bool RemoveFile(string packagePath, string folderInPackage)
        {
            return ArchiveHelper.RemoveFile(packagePath, folderInPackage);
        }
    }
}
