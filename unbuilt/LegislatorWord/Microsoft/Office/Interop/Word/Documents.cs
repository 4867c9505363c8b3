/*
 * Declares only Open from Word's COM Documents collection, which opens a file and returns it as a
 * Document. Every argument is a ref object marshalled as a VARIANT. Every argument after FileName
 * is marked optional, so C# callers can omit it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [ComImport]
    [DefaultMember("Item")]
    [TypeIdentifier]
    [Guid("0002096C-0000-0000-C000-000000000046")]
    public interface Documents : IEnumerable
    {
        /// <summary>
        /// FileName must be passed by ref, so a string path has to be held in an object variable
        /// first. The call is dispatched by DISPID 19, and the result arrives as a COM interface
        /// pointer.
        /// </summary>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Document Open([In] [MarshalAs(UnmanagedType.Struct)] ref object FileName, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object ConfirmConversions, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object ReadOnly, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object AddToRecentFiles, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object PasswordDocument, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object PasswordTemplate, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object Revert, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object WritePasswordDocument, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object WritePasswordTemplate, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object Format, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object Encoding, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object Visible, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object OpenAndRepair, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object DocumentDirection, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object NoEncodingDialog, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object XMLTransform);
    }
}
