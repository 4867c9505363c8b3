/*
 * Declares the Word building-block COM interface with only its Value text. DispId 0 together with
 * DefaultMember makes Value the default property for late-bound callers.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Microsoft.Office.Interop.Word
{
    [ComImport]
    [TypeIdentifier]
    [DefaultMember("Value")]
    [Guid("BFD3FC23-F763-4FF8-826E-1AFBF598A4E7")]
    public interface BuildingBlock
    {
        [DispId(0)]
        string Value
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The setter receives a .NET string, which is marshalled to COM as a BSTR.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
