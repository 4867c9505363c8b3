namespace ICSharpCode.SharpZipLib.Core
{
	/// <summary>
	/// Directory processing delegate
	/// </summary>
	public delegate void ProcessDirectoryHandler(object sender, DirectoryEventArgs e);

	/// <summary>
	/// File processing delegate
	/// </summary>
	public delegate void ProcessFileHandler(object sender, ScanEventArgs e);

	/// <summary>
	/// Progess delegate.
	/// </summary>
	public delegate void ProgressHandler(object sender, ProgressEventArgs e);
}
