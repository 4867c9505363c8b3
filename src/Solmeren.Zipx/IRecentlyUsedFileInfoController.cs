/*
 * Declares a disposable controller that returns recently-used-file information, and the shape of
 * that information: path, pin state, document kind and protection flags, title, and creation,
 * modification and access details.
 */
using Solmeren.Zipx.Common;
using System;

namespace Solmeren.Zipx
{
    public interface IRecentlyUsedFileInfoController : IDisposable
    {
        /// <summary>
        /// filePath defaults to null, so a call may pass only the existing info object.
        /// </summary>
        IRecentlyUsedFileInfo GetRecentlyUsedFileInfo(IRecentlyUsedFileInfo info, string filePath = null);
    }

    public interface IRecentlyUsedFileInfo
    {
        string FilePath { get; set; }

        string FileName { get; }

        bool Pinned { get; set; }

        bool IsConsolidation { get; set; }

        bool IsAmendment { get; set; }

        bool IsTrackingChanges { get; set; }

        bool IsMagic { get; set; }

        bool IsMagicGov { get; set; }

        bool IsBlocked { get; set; }

        bool IsSigned { get; set; }

        bool HasInitials { get; set; }

        string Title { get; set; }

        bool HasPassword { get; set; }

        DateTime Created { get; set; }

        string Creator { get; set; }

        DateTime ModifyDate { get; set; }

        string Modifier { get; set; }

        DateTime LastAccessTime { get; set; }

        bool IsBestiaAmendment { get; set; }
    }
}
