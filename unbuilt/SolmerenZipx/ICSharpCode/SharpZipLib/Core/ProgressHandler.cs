using System;

namespace ICSharpCode.SharpZipLib.Core
{
    /// <summary>
    /// Delegate to be invoked during processing.
    /// </summary>
    public delegate void ProgressHandler(object sender, ProgressEventArgs e);
}
