namespace ICSharpCode.SharpZipLib.Zip
{
	/// <summary>
	/// Defines how an archive is updated.
	/// </summary>
	internal enum FileUpdateMode
	{
		/// <summary>
		/// Perform all updates on temporary files ensuring that the original file is saved.
		/// </summary>
		Safe = 0x00,

		/// <summary>
		/// Update the archive directly, which is faster but less safe.
		/// </summary>
		Direct = 0x01,
	}
}
