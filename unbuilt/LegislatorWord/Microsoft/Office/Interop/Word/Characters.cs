/*
 * Word's Characters collection, enumerable through IEnumerable. Its DISPID 0 default indexer
 * returns a Range covering one character for an integer index.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [ComImport]
    [Guid("0002095D-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    public interface Characters : IEnumerable
    {
        [DispId(0)]
        Range this[[In] int Index]
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
