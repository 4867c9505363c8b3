using System.IO;

namespace ICSharpCode.SharpZipLib.Zip
{
	/// <summary>
	/// Determines how entries are tested to see if they should use Zip64 extensions or not.
	/// </summary>
	public enum UseZip64
	{
		/// <summary>
		/// Zip64 will not be forced on entries during processing.
		/// </summary>
		/// <remarks>An entry can have this overidden if required <see cref="ZipEntry.ForceZip64"></see></remarks>
		Off,

		/// <summary>
		/// Zip64 should always be used.
		/// </summary>
		On,

		/// <summary>
		/// #ZipLib will determine use based on entry values when added to archive.
		/// </summary>
		Dynamic,
	}

	internal enum FileUpdateMode
	{
		/// <summary>
		/// Perform all updates on temporary files ensuring that the original file is saved.
		/// </summary>
		Safe,

		/// <summary>
		/// Update the archive directly, which is faster but less safe.
		/// </summary>
		Direct,
	}

	internal interface IArchiveStorage
	{
		FileUpdateMode UpdateMode { get; }

		/// <summary>
		/// Get the stream to use for temporary output.
		/// </summary>
		/// <returns>Returns the temporary output stream to use.</returns>
		Stream GetTemporaryOutput();

		/// <summary>
		/// Convert a temporary output stream to a final stream.
		/// </summary>
		/// <returns>Returns the final output stream.</returns>
		Stream ConvertTemporaryToFinal();

		/// <summary>
		/// Make a temporary copy of a stream.
		/// </summary>
		/// <param name="stream">The <see cref="Stream"/> to copy.</param>
		/// <returns>Returns a temporary output <see cref="Stream"/> that is a copy of the input.</returns>
		Stream MakeTemporaryCopy(Stream stream);

		/// <summary>
		/// Return a stream suitable for performing direct updates on the original source.
		/// </summary>
		/// <param name="stream">The current stream.</param>
		/// <returns>Returns a stream suitable for direct updating.</returns>
		/// <remarks>If this is not possible a <see cref="NotSupportedException"><see cref="NotSupportedException"/></see> is thrown.</remarks>
		Stream OpenForDirectUpdate(Stream stream);

		/// <summary>
		/// Disposes this instance.
		/// </summary>
		void Dispose();
	}

	/// <summary>
	/// Defines the contract for implementors of <see cref="IStaticDataSource"/>.
	/// </summary>
	internal interface IStaticDataSource
	{
		/// <summary>
		/// Get a source stream for a <see cref="ZipEntry"/>.
		/// </summary>
		/// <returns>Returns a <see cref="Stream"/> providing data</returns>
		/// <seealso cref="ZipEntry"/>
		Stream GetSource();
	}

	/// <summary>
	/// Represents a source of data that can dynamically provide
	/// multiple <see cref="Stream">data sources</see> based on the passed in <see cref="ZipEntry">entry</see>.
	/// </summary>
	internal interface IDynamicDataSource
	{
		/// <summary>
		/// Get a source stream for a <see cref="ZipEntry"/>.
		/// </summary>
		/// <param name="entry">The entry to get a source for.</param>
		/// <param name="name">The name for data if known.</param>
		/// <returns>Returns a <see cref="Stream"/> providing data or null if not available</returns>
		Stream GetSource(ZipEntry entry, string name);
	}

	/// <summary>
	/// This interface is used to create <see cref="ZipEntry">Zip entries</see> for files when fresh information may need to be obtained
	/// <para>
	/// <see cref="FastZip"/> for example might reuse a <see cref="ZipEntry"/> from an archive when adding
	/// files which requires a re-evaluation of the data to be stored.  A custom <see cref="IEntryFactory"></see>
	/// could compress test files using a different method/level than that specified in FastZip.
	/// </para>
	/// </summary>	
	public interface IEntryFactory
	{
		/// <summary>
		/// Create a <see cref="ZipEntry"/> for a file given its name
		/// </summary>
		/// <param name="fileName">The name of the file to create an entry for.</param>
		/// <returns>Returns a file entry based on the passed parameters</returns>
		ZipEntry MakeFileEntry(string fileName);

		/// <summary>
		/// Create a <see cref="ZipEntry"/> for a file give its name
		/// </summary>
		/// <param name="fileName">The name of the file to create an entry for.</param>
		/// <param name="useFileSystem">If true get details from the file system if the file exists.</param>
		/// <returns>Returns a file entry based on the passed parameters</returns>
		ZipEntry MakeFileEntry(string fileName, bool useFileSystem);

		/// <summary>
		/// Create a <see cref="ZipEntry"/> for a directory given its name
		/// </summary>
		/// <param name="directoryName">The name of the directory to create an entry for.</param>
		/// <returns>Returns a directory entry based on the passed parameters</returns>
		ZipEntry MakeDirectoryEntry(string directoryName);

		/// <summary>
		/// Create a <see cref="ZipEntry"/> for a directory give its name
		/// </summary>
		/// <param name="directoryName">The name of the actual directory to create an entry for.</param>
		/// <param name="useFileSystem">If true get details from the file system</param>
		/// <returns>Returns a directory entry based on the passed parameters</returns>
		ZipEntry MakeDirectoryEntry(string directoryName, bool useFileSystem);

		/// <summary>
		/// Get/set the <see cref="INameTransform"/> to be used when creating new <see cref="ZipEntry">Zip entries</see>.
		/// </summary>
		/// <remarks>A value of <see langword="null"/> means that names will be used unaltered.</remarks>
		ICSharpCode.SharpZipLib.Core.INameTransform NameTransform { get; set; }
	}

	/// <summary>
	/// Determines how far archive testing goes when errors are found.
	/// </summary>
	internal enum TestStrategy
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

	internal enum TestOperation
	{
		/// <summary>
		/// Setting up testing.
		/// </summary>
		Initialising,

		/// <summary>
		/// About to read the entry header.
		/// </summary>
		EntryHeader,

		/// <summary>
		/// About to read/test entry data.
		/// </summary>
		EntryData,

		/// <summary>
		/// Completed testing entry.
		/// </summary>
		EntryComplete,

		/// <summary>
		/// Running miscellaneous tests.
		/// </summary>
		MiscellaneousTests,

		/// <summary>
		/// Testing is complete.
		/// </summary>
		Complete,
	}

	/// <summary>
	/// The kind of compression used for an entry in an archive
	/// </summary>
	public enum CompressionMethod
	{
		/// <summary>
		/// A direct copy of the file contents is held in the archive
		/// </summary>
		Stored = 0,

		/// <summary>
		/// Common Zip compression method using a sliding dictionary
		/// of up to 32KB and secondary compression from Huffman/Shannon-Fano trees
		/// </summary>
		Deflated = 8,

		/// <summary>
		/// An extension to deflate with a 64KB window.
		/// </summary>
		Deflate64 = 9,

		/// <summary>
		/// BZip2 compression
		/// </summary>
		BZip2 = 11,

		/// <summary>
		/// WinZip special for strong encryption, currently AES is standard.
		/// </summary>
		WinZipAES = 99,
	}

	/// <summary>
	/// Identifies the encryption algorithm used for an entry
	/// </summary>
	public enum EncryptionAlgorithm
	{
		/// <summary>
		/// No encryption has been used.
		/// </summary>
		None = 0,

		/// <summary>
		/// Encrypted using PKZIP 2.0 or 'classic' encryption.
		/// </summary>
		PkzipClassic = 1,

		/// <summary>
		/// DES encryption has been used.
		/// </summary>
		Des = 0x6601,

		/// <summary>
		/// RC2 encryption has been used for encryption.
		/// </summary>
		RC2 = 0x6602,

		/// <summary>
		/// Triple DES encryption with 168 bit keys has been used for this entry.
		/// </summary>
		TripleDes168 = 0x6603,

		/// <summary>
		/// Triple DES with 112 bit keys has been used for this entry.
		/// </summary>
		TripleDes112 = 0x6609,

		/// <summary>
		/// AES 128 has been used for encryption.
		/// </summary>
		Aes128 = 0x660e,

		/// <summary>
		/// AES 192 has been used for encryption.
		/// </summary>
		Aes192 = 0x660f,

		/// <summary>
		/// AES 256 has been used for encryption.
		/// </summary>
		Aes256 = 0x6610,

		/// <summary>
		/// RC2 corrected has been used for encryption.
		/// </summary>
		RC2Corrected = 0x6702,

		/// <summary>
		/// Blowfish has been used for encryption.
		/// </summary>
		Blowfish = 0x6720,

		/// <summary>
		/// Twofish has been used for encryption.
		/// </summary>
		Twofish = 0x6721,

		/// <summary>
		/// RC4 has been used for encryption.
		/// </summary>
		RC4 = 0x6801,

		/// <summary>
		/// An unknown algorithm has been used for encryption.
		/// </summary>
		Unknown = 0xffff
	}

	/// <summary>
	/// Defines the contract for Zip extra data.
	/// </summary>
	internal interface ITaggedData
	{
		/// <summary>
		/// Get the ID for this tagged data value.
		/// </summary>
		short TagID { get; }

		/// <summary>
		/// Set the contents of this instance from the data passed.
		/// </summary>
		/// <param name = "data">The data to extract contents from, offset 0.</param>
		/// <param name ="offset">The offset to start extracting data from.</param>
		/// <param name ="count">The number of bytes to extract.</param>
		void SetData(byte[] data, int offset, int count);

		/// <summary>
		/// Gets the byte representation of this instance.
		/// </summary>
		/// <returns>The data representation of this instance.</returns>
		byte[] GetData();
	}

	/// <summary>
	/// Defines the contract for tagged data aware classes that support the ExtraData field
	/// </summary>
	internal interface ITaggedDataFactory
	{
		/// <summary>
		/// Create a <see cref="ITaggedData"/> instance based on tag and <see paramref="data"/> passed
		/// </summary>
		/// <param name="tag">The id of the tag to create.</param>
		/// <param name="data">The data to use to initialise the tagged data.</param>
		/// <param name="offset">The offset into data to begin extraction of values</param>
		/// <param name="count">The number of bytes to extract</param>
		ITaggedData Create(short tag, byte[] data, int offset, int count);
	}

	/// <summary>
	/// Represents the encryption method to use based upon the passed Flag value
	/// </summary>
	[System.Flags]
	public enum GeneralBitFlags : int
	{
		/// <summary>
		/// File is encrypted
		/// </summary>
		Encrypted = 1 << 0,

		/// <summary>
		/// Gets or sets a value indicating whether the General Compression method is deflate normal or deflate fast
		/// If set Imploding dictionary size is 8k - 6 else it's 4k - 6
		/// </summary>
		Method = 3 << 1,

		/// <summary>
		/// Compressed Size is zero - Actual size held in trailing data descriptor
		/// </summary>
		Descriptor = 1 << 3,

		/// <summary>
		/// Reserved use for enhanced deflating
		/// </summary>
		ReservedPKware4 = 1 << 4,

		/// <summary>
		/// File is compressed patched flag
		/// </summary>
		Patched = 1 << 5,

		/// <summary>
		/// Strong encryption flag (deprecated?)
		/// </summary>
		StrongEncryption = 1 << 6,

		/// <summary>
		/// Unused flag bit 7 (obsolete use?)
		/// </summary>
		Unused7 = 1 << 7,

		/// <summary>
		/// Unused flag bit 8 (obsolete use?)
		/// </summary>
		Unused8 = 1 << 8,

		/// <summary>
		/// Unused flag bit 9 (obsolete use?)
		/// </summary>
		Unused9 = 1 << 9,

		/// <summary>
		/// Unused flag bit 10 (obsolete use?)
		/// </summary>
		Unused10 = 1 << 10,

		/// <summary>
		/// The file names are encoded using utf-8 is true, otherwise Cp437.
		/// <para> See: Appnote.txt 4.1.4 Language encoding (EFS)</para>
		/// </summary>
		UnicodeText = 1 << 11,

		/// <summary>
		/// Enhanced compress flag for additional deflate passes
		/// </summary>
		EnhancedCompress = 1 << 12,

		/// <summary>
		/// Local header entries are masked
		/// Central directory header entries are accurate and can be relied upon
		/// </summary>
		HeaderMasked = 1 << 13,

		/// <summary> Reserved by Pkware</summary>
		ReservedPkware14 = 1 << 14,
		/// <summary> Reserved by Pkware</summary>
		ReservedPkware15 = 1 << 15,
	}

	/// <summary>
	/// Defines the various valid 'Host' systems that are defined by Pkware.
	/// These originate from 'Download.TXT' available from the Pkware website.
	/// </summary>
	internal enum HostSystemID
	{
		/// <summary>
		/// MS-DOS upper 8 bits indicates volume label, etc.
		/// </summary>
		Msdos = 0,

		/// <summary>
		/// Amiga Host ID
		/// </summary>
		Amiga = 1,

		/// <summary>
		/// Open VMS  Host ID
		/// </summary>
		OpenVms = 2,

		/// <summary>
		/// Unix Host ID
		/// </summary>
		Unix = 3,

		/// <summary>
		/// VM/CMS Host ID
		/// </summary>
		VMCms = 4,

		/// <summary>
		/// Atari ST Host ID
		/// </summary>
		AtariST = 5,

		/// <summary>
		/// OS2 (NT, Warp 4) HPFS Host ID
		/// </summary>
		OS2 = 6,

		/// <summary>
		/// Macintosh Host ID
		/// </summary>
		Macintosh = 7,

		/// <summary>
		/// Z System Host ID
		/// </summary>
		ZSystem = 8,

		/// <summary>
		/// CPM Host ID
		/// </summary>
		Cpm = 9,

		/// <summary>
		/// Windows NTFS Host ID
		/// </summary>
		WindowsNT = 10,

		/// <summary>
		/// MVS Host ID
		/// </summary>
		MVS = 11,

		/// <summary>
		/// VSE Host ID
		/// </summary>
		Vse = 12,

		/// <summary>
		/// Acorn Risc Host ID
		/// </summary>
		AcornRisc = 13,

		/// <summary>
		/// Host System ID for Vfat.
		/// </summary>
		Vfat = 14,

		/// <summary>
		/// Host (alt MVS)
		/// </summary>
		AlternateMvs = 15,

		/// <summary>
		/// BeOS
		/// </summary>
		BeOS = 16,

		/// <summary>
		/// TANDEM
		/// </summary>
		Tandem = 17,

		/// <summary>
		/// OS/400
		/// </summary>
		OS400 = 18,

		/// <summary>
		/// OS/X (Darwin)
		/// </summary>
		OSX = 19,

		/// <summary>
		/// WinZip.
		/// </summary>
		WinZipAES = 99,
	}

	internal delegate void ZipTestResultHandler(TestStatus status, string message);
}
