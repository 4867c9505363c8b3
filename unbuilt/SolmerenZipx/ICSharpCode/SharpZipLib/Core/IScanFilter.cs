using System;

namespace ICSharpCode.SharpZipLib.Core
{
    /// <summary>
    /// Scanning filters support
    /// </summary>
	internal interface IScanFilter
	{
		/// <summary>
		/// Test a name to see if it 'matches' the filter.
		/// </summary>
		/// <param name="name">The name to test.</param>
		/// <returns>Returns true if the name matches; otherwise false.</returns>
		/// <exception cref="ArgumentNullException">The name is null.</exception>
		bool IsMatch(string name);
	}
}
