using System;

namespace ICSharpCode.SharpZipLib.Core
{
	/// <summary>
	/// Delegate invoked when a File has been processed by a <see cref="FileSystemScanner">scanner</see>.
	/// </summary>
	/// <remarks>A <see cref="FileSystemScanner">scanner</see> does not know what if anything should
	/// be done when a file is processed.  This delegate etc provide a way for the
	/// calling application to take action when processing is complete.
	/// This is especially useful for tagging operations etc.</remarks>
	public delegate void CompletedFileHandler(object sender, ScanEventArgs e);
}
