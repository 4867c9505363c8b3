using System;

namespace ICSharpCode.SharpZipLib.Core
{
    /// <summary>
    /// Delegate invoked before starting to process a directory.
    /// </summary>
    public delegate void ProcessDirectoryHandler(object sender, DirectoryEventArgs e);
}
