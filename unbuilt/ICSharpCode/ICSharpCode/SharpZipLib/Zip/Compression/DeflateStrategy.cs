namespace ICSharpCode.SharpZipLib.Zip.Compression
{
	/// <summary>
	/// The strategy parameter can be used to fine-tune the compression 
	/// algorithm to the particular characteristics of the data to be compressed.
	/// The default strategy is generally the best.
	/// </summary>
	enum DeflateStrategy
	{
		/// <summary>
		/// The default strategy is generally the best.
		/// </summary>
		Default = 0,
	
		/// <summary>
		/// The filtered strategy is intended to be used for data produced by
		/// a filter (or predictor).
		/// Filters encode the data according to multiple types of methods
		/// and emit only the error of the filter from the current byte.
		/// Filtered data consists mostly of small values with a somewhat
		/// random distribution.  In this case, the compression algorithm
		/// is tuned to compress them better.
		/// </summary>
		Filtered = 1,
	
		/// <summary>
		/// HuffmanOnly will force the compressor to do Huffman encoding only.
		/// </summary>
		HuffmanOnly = 2
	}
}
