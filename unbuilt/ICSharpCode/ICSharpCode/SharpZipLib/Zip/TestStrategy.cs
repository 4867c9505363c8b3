namespace ICSharpCode.SharpZipLib.Zip
{
	/// <summary>
	/// Status returned returned by <see cref="ZipFile.TestArchive(bool, TestStrategy, ZipTestResultHandler)"/>.
	/// </summary>
	enum TestStrategy
	{
		/// <summary>
		/// Find the first error only.
		/// </summary>
		FindFirstError,
		
		/// <summary>
		/// Find all possible errors.
		/// </summary>
		FindAllErrors,
	}
}
