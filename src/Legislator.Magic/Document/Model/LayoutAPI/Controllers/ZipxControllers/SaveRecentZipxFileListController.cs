/*
 * Saves the recent zipx file list when one is given. A null list is skipped, and the list is
 * returned as passed in.
 */
using Legislator.Magic.Document.Model.Recent;
using System;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.ZipxControllers
{
    public class SaveRecentZipxFileListController : IDisposable
    {
        public void Dispose()
        {
        }

        public RecentZipxFileList Execute(RecentZipxFileList list)
        {
            if (list.IsNotNull())
            {
                list.Save();
            }
            return list;
        }
    }
}
