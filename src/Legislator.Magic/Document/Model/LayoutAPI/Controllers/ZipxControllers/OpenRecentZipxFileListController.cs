/*
 * Loads the recent zipx file list through RecentZipxFileList.Load and returns it.
 */
using Legislator.Magic.Document.Model.Recent;
using System;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.ZipxControllers
{
    public class OpenRecentZipxFileListController : IDisposable
    {
        public void Dispose()
        {
        }

        public RecentZipxFileList Execute()
        {
            return RecentZipxFileList.Load();
        }
    }
}
