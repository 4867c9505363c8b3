/*
 * Declares the subset of Word's COM ContentControl interface that is used here: the control's
 * Range, the LockContents flag and the string Tag. Each is reached by its DISPID through the COM
 * runtime, with no managed body. Booleans cross as VARIANT_BOOL and strings as BSTR, and the Guid
 * with [TypeIdentifier] ties this declaration to Word's ContentControl type.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [ComImport]
    [Guid("EE95AFE3-3026-4172-B078-0E79DAB5CC3D")]
    [TypeIdentifier]
    public interface ContentControl
    {
        /// <summary>
        /// Range has only a getter here and is returned as a COM interface pointer.
        /// </summary>
        [DispId(1)]
        Range Range
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(3)]
        bool LockContents
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.VariantBool)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(3)]
            [param: In]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            set;
        }

        /// <summary>
        /// Tag can be both read and written, and each direction marshals the value as a BSTR.
        /// </summary>
        [DispId(27)]
        string Tag
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(27)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(27)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
