namespace ICSharpCode.SharpZipLib.Zip
{
	/// <summary>
	/// The <see cref="CompressionMethod">compression method</see> used when compressing or decompressing
	/// the contents of streams.
	/// </summary>
	public enum CompressionMethod
	{
		/// <summary>
		/// The file is stored using no compression
		/// </summary>
		Stored = 0, 

		/// <summary>
		/// The file is stored using 'deflate' compression (default)
		/// </summary>
		Deflated = 8,

		/// <summary>
		/// The file is Deflated using 'deflate' algorithm in a 64KB sliding window.
		/// </summary>
		Deflate64 = 9,

		/// <summary>
		/// The file is stored using bzip2 (out of specification but recognised)
		/// </summary>
		BZip2 = 11,

		/// <summary>
		/// Advanced encryption standard Winzip compatible (out of specification but recognised)
		/// </summary>
		WinZipAES = 99
	}
}
