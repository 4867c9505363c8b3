/*
 * Word's paragraph collection as a COM interface. It can be walked with foreach through the
 * new-enum marshaler, and it also offers Count, First, Last and an int indexer.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Microsoft.Office.Interop.Word
{
    [ComImport]
    [TypeIdentifier]
    [Guid("00020958-0000-0000-C000-000000000046")]
    public interface Paragraphs : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", MarshalCookie = "")]
        new IEnumerator GetEnumerator();

        /// <summary>
        /// Count is read from Word on every access, so a loop that tests it on each pass makes a
        /// COM call each time.
        /// </summary>
        [DispId(2)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(2)] get; }

        [DispId(3)]
        Paragraph First { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(4)]
        Paragraph Last { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Word numbers paragraphs from 1, so valid indexes run from 1 to Count. For a document
        /// with 5 paragraphs, this[5] is the same paragraph as Last.
        /// </summary>
        [DispId(0)]
        Paragraph this[[In] int Index]
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
