namespace ICSharpCode.SharpZipLib.Zip
{
	/// <summary>
	/// Delegate invoked during <see cref="ZipFile.TestArchive(bool, TestStrategy, ZipTestResultHandler)">testing entries</see> in a zip file.
	/// </summary>
	delegate void ZipTestResultHandler(TestStatus status, string message);
}
