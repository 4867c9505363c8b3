/*
 * Word list-format COM interface that exposes only the List a range belongs to, which is the way
 * to reach ConvertNumbersToText.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Microsoft.Office.Interop.Word
{
    [ComImport]
    [TypeIdentifier]
    [Guid("000209C0-0000-0000-C000-000000000046")]
    public interface ListFormat
    {
        [DispId(69)]
        List List { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(69)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
