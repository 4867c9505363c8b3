/*
 * Declares the part of Word's COM Border interface that is used here: visibility and line style.
 * Each accessor has no managed body and is dispatched by its DISPID through the COM runtime.
 * [TypeIdentifier] with the Guid lets the runtime treat this interface as the same type as Word's
 * Border.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// DefaultMember together with DispId(0) makes Visible the default property. The bool crosses
    /// as VARIANT_BOOL, while LineStyle travels as a 32-bit integer.
    /// </summary>
    [DefaultMember("Visible")]
    [ComImport]
    [TypeIdentifier]
    [Guid("0002093B-0000-0000-C000-000000000046")]
    public interface Border
    {
        [DispId(0)]
        bool Visible
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [DispId(0)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0)]
            [param: In]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            set;
        }

        [DispId(3)]
        WdLineStyle LineStyle
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(3)]
            [param: In]
            [param: MarshalAs(UnmanagedType.I4)]
            set;
        }
    }
}
