namespace ICSharpCode.SharpZipLib.Core
{
	/// <summary>
	/// Delegate invoked when a file has been renamed
	/// </summary>
	public delegate void FileRenamedHandler(object sender, FileRenamedEventArgs e);
}
