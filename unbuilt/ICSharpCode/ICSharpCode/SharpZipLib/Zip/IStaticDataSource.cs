using System.IO;

namespace ICSharpCode.SharpZipLib.Zip
{
	/// <summary>
	/// Represents a source of static data
	/// </summary>
	interface IStaticDataSource
	{
		/// <summary>
		/// Get a stream representing the source of data for update.
		/// </summary>
		/// <returns>Returns a stream containing the item to add; null if not stream is required.</returns>
		/// <remarks>The caller is responsible for closing the stream if one is returned.</remarks>
		Stream GetSource();
	}
}
