/*
 * Declares a COM interop view of the script element interface exposing only its text property,
 * marshalled as a BSTR both ways; TypeIdentifier with the Guid makes it type-equivalent to other
 * declarations of that GUID.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace mshtml
{
	/// <seealso href="http://msdn.microsoft.com/en-us/library/aa703131(v=VS.85).aspx#PROPERTIES">IHTMLScriptElement Properties</seealso>
	[ComImport]
	[Guid("3050F28B-98B5-11CF-BB82-00AA00BDCE0B")]
	[TypeIdentifier]
	public interface IHTMLScriptElement
	{
		[DispId(1006)]
		string text
		{
			[DispId(1006)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1006)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

	}
}
