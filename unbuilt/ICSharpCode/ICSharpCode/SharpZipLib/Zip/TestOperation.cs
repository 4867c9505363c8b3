namespace ICSharpCode.SharpZipLib.Zip
{
	/// <summary>
	/// The operation being performed.
	/// </summary>
	enum TestOperation
	{
		/// <summary>
		///  Setup has begun.
		/// </summary>
		Initialising,
		
		/// <summary>
		/// Testing an entry header
		/// </summary>
		EntryHeader,
		
		/// <summary>
		/// The entries data is being tested.
		/// </summary>
		EntryData,
		
		/// <summary>
		/// The entry has been completed.
		/// </summary>
		EntryComplete,
		
		/// <summary>
		/// Running miscellaneous tests.  These include testing for extraneous archive entries and
		/// the ZipFile data itself.
		/// </summary>
		MiscellaneousTests,
		
		/// <summary>
		/// The test is complete.
		/// </summary>
		Complete,
	}
}
