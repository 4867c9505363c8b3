using System;
using System.IO;

namespace ICSharpCode.SharpZipLib.Zip
{
	/// <summary>
	/// Defines the update mode applied when updating Zip Archives.
	/// </summary>
	enum FileUpdateMode
	{
		/// <summary>
		/// Perform all updates on temporary files ensuring that the original file is saved.
		/// </summary>
		Safe,

		/// <summary>
		/// Update the archive directly, which is faster but less safe.
		/// </summary>
		Direct
	}
	
	/// <summary>
	/// Defines facilities for data storage when updating Zip Archives.
	/// </summary>
	interface IArchiveStorage
	{
		/// <summary>
		/// Get the <see cref="FileUpdateMode" /> to apply during updates.
		/// </summary>
		FileUpdateMode UpdateMode  { get; } 

		/// <summary>
		/// Get an empty <see cref="Stream"/> that can be used for temporary output.
		/// </summary>
		/// <returns>Returns a temporary output <see cref="Stream"/></returns>
		/// <remarks>If <see cref="UpdateMode"/> is safe this method will return a temporary
		/// output stream; otherwise the final output stream is returned.</remarks>
		Stream GetTemporaryOutput();
		
		/// <summary>
		/// Convert a temporary output stream to a final stream.
		/// </summary>
		/// <remarks>If <see cref="UpdateMode"/> is Direct the value of <see cref="Stream"/> is null.</remarks>
		Stream ConvertTemporaryToFinal();
		
		/// <summary>
		/// Make a temporary copy of a stream.
		/// </summary>
		/// <param name="stream">The <see cref="Stream"/> to copy.</param>
		/// <returns>Returns a <see cref="Stream"/> that is a temporary copy of the input.</returns>
		Stream MakeTemporaryCopy(Stream stream);

		/// <summary>
		/// Return a stream suitable for performing direct updates on the original source. 
		/// </summary>
		/// <param name="stream">The stream to use for updating.</param>
		/// <returns>A stream suitable for updating/</returns>
		/// <remarks>If <see cref="UpdateMode">update mode</see> is safe a temporary output stream is returned;
		/// otherwise the result is the input stream.</remarks>
		Stream OpenForDirectUpdate(Stream stream);

		/// <summary>
		/// Disposes this instance.
		/// </summary>
		void Dispose();
	}
}
