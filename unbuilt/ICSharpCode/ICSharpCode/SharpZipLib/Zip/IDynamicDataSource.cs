using System.IO;

namespace ICSharpCode.SharpZipLib.Zip
{
	/// <summary>
	/// Represents a source of dynamic data.
	/// </summary>
	interface IDynamicDataSource
	{
		/// <summary>
		/// Get a <see cref="Stream"/> enabling data to be obtained dynamically.
		/// </summary>
		/// <remarks>The stream <paramref name="name"/> is not currently used.</remarks>
		/// <param name="entry">The <see cref="ZipEntry"/> representing the data.</param>
		/// <param name="name">The name of the file.</param>
		/// <returns>A <see cref="Stream"/> or null, which indicates that no data is present.</returns>
		Stream GetSource(ZipEntry entry, string name);
	}
}
