/*
 * Word paragraph COM interface. Range gives the paragraph's text and is also its default member,
 * while Next and Previous step to neighbouring paragraphs.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Microsoft.Office.Interop.Word
{
    [ComImport]
    [TypeIdentifier]
    [DefaultMember("Range")]
    [Guid("00020957-0000-0000-C000-000000000046")]
    public interface Paragraph
    {
        [DispId(0)]
        Range Range
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Count is an optional VARIANT passed by reference. A boxed int sets how many paragraphs
        /// to move, and when it is omitted Word moves by one.
        /// </summary>
        [DispId(324)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Paragraph Next([In][Optional][MarshalAs(UnmanagedType.Struct)] ref object Count);

        [DispId(325)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Paragraph Previous([In][Optional][MarshalAs(UnmanagedType.Struct)] ref object Count);
    }
}
