namespace ICSharpCode.SharpZipLib.Zip
{
    /// <summary>
    /// The kind of compression used for an entry in an archive.
    /// </summary>
    public enum CompressionMethod
    {
        /// <summary>
        /// No compression will be used.
        /// </summary>
		Stored = 0,
        /// <summary>
        /// Deflation is the preferred method
        /// </summary>
		Deflated = 8,
        /// <summary>
        /// Deflate64 (Enhanced Deflation)
        /// </summary>
		Deflate64 = 9,
        /// <summary>
        /// BZip2
        /// </summary>
		BZip2 = 11,
        /// <summary>
        /// WinZip special for AES encryption, Now obsolete
        /// </summary>
		WinZipAES = 99,
    }
}
