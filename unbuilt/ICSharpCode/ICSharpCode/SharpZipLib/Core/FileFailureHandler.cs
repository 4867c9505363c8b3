using System;

namespace ICSharpCode.SharpZipLib.Core
{
	/// <summary>
	/// Delegate invoked when a file failure is detected by a <see cref="FileSystemScanner">File System Scanner</see>.
	/// </summary>
	/// <remarks>Set the <see cref="ScanFailureEventArgs.ContinueRunning">ContinueRunning</see> property to
	/// indicate the desired course of action.</remarks>
	public delegate void FileFailureHandler(object sender, ScanFailureEventArgs e);
}
