/*
 * Word's collection of content controls, enumerable from .NET. GetEnumerator uses the COM new-enum
 * dispatch id and a custom marshaler that turns Word's enumeration into an IEnumerator, which lets
 * foreach work over it.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Microsoft.Office.Interop.Word
{
    [ComImport]
    [TypeIdentifier]
    [Guid("804CD967-F83B-432D-9446-C61A45CFEFF0")]
    public interface ContentControls : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", MarshalCookie = "")]
        new IEnumerator GetEnumerator();

        [DispId(103)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(103)] get; }

        /// <summary>
        /// The indexer takes a boxed object passed as a VARIANT, so callers can give a position or
        /// another key Word accepts. Because it is an in parameter, it is passed by read-only
        /// reference.
        /// </summary>
        [DispId(0)]
        ContentControl this[[In][MarshalAs(UnmanagedType.Struct)] in object Index]
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
