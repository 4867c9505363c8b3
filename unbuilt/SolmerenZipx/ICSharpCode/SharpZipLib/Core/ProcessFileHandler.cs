using System;

namespace ICSharpCode.SharpZipLib.Core
{
    /// <summary>
    /// Delegate invoked before starting to process a file.
    /// </summary>
    public delegate void ProcessFileHandler(object sender, ScanEventArgs e);
}
