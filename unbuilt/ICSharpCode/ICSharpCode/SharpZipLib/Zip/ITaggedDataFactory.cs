namespace ICSharpCode.SharpZipLib.Zip
{
	/// <summary>
	/// Interface for extra data items factory.
	/// </summary>
	interface ITaggedDataFactory
	{
		/// <summary>
		/// Create a tagged data item.
		/// </summary>
		/// <param name="tag">The tag for this item.</param>
		/// <param name="data">The raw unparsed data.</param>
		/// <param name="offset">The offset within the <paramref name="data"/> to use.</param>
		/// <param name="count">The number of bytes to use.</param>
		/// <returns>The item created.</returns>
		ITaggedData Create(short tag, byte[] data, int offset, int count);
	}
}
