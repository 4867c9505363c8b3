/*
 * Word's Borders collection, enumerable through IEnumerable. Its DISPID 0 default indexer returns
 * the Border for a given WdBorderType.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [ComImport]
    [Guid("0002093C-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    public interface Borders : IEnumerable
    {
        [DispId(0)]
        Border this[[In] WdBorderType Index]
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
