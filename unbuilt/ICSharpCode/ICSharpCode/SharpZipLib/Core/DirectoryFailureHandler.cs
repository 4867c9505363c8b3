using System;

namespace ICSharpCode.SharpZipLib.Core
{
	/// <summary>
	/// Delegate invoked when a directory failue is detected by a <see cref="FileSystemScanner">File System Scanner</see>.
	/// </summary>
	/// <remarks>Set the <see cref="ScanFailureEventArgs.ContinueRunning">ContinueRunning</see> property to
	/// indicate the desired course of action.</remarks>
	public delegate void DirectoryFailureHandler(object sender, ScanFailureEventArgs e);
}
