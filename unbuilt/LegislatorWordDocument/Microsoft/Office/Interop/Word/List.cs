/*
 * Word list COM interface with one method, which turns automatic list numbering into plain text.
 * NumberType is an optional VARIANT passed by reference.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Microsoft.Office.Interop.Word
{
    [ComImport]
    [TypeIdentifier]
    [Guid("00020992-0000-0000-C000-000000000046")]
    public interface List
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(101)]
        void ConvertNumbersToText([In][Optional][MarshalAs(UnmanagedType.Struct)]ref object NumberType);
    }
}
