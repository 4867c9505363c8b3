using System;
using Solmeren.Zipx.Package.Properties;

namespace VELVENEX.Editor.Process.CommentsMerge.Model
{
    /// <summary>
    /// One package whose comments are merged: its path and name, the act's title, the last modification and the
    /// package's configuration.
    /// </summary>
    public interface IZipxCommentsMergeFileInfo
    {
        string FilePath { get; set; }
        string FileName { get; }
        string Title { get; }
        string Author { get; }
        DateTime? ModifyDate { get; }
        IZipxConfiguration ZipxConf { get; set; }
    }
}
