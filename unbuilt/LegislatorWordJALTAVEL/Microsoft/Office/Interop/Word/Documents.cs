/*
 * Embedded COM view of Word's documents collection exposing only Add and Open, each returning a
 * Document. Every argument is a ref object VARIANT. C# lets COM calls pass plain values without
 * ref, and an omitted [Optional] argument is sent as missing, so Word applies its own default.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [DefaultMember("Item")]
    [TypeIdentifier]
    [Guid("0002096C-0000-0000-C000-000000000046")]
    [ComImport]
    public interface Documents : IEnumerable
    {
        /// <summary>
        /// Creates a new document. All four arguments are optional, so Add() with none uses Word's
        /// default template and shows the document.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Document Add([MarshalAs(UnmanagedType.Struct)] [In] [Optional] ref object Template, [MarshalAs(UnmanagedType.Struct)] [In] [Optional] ref object NewTemplate, [MarshalAs(UnmanagedType.Struct)] [In] [Optional] ref object DocumentType, [MarshalAs(UnmanagedType.Struct)] [In] [Optional] ref object Visible);
        
        /// <summary>
        /// Only FileName, of 16 arguments, is required. Passing the others by name, for example
        /// ReadOnly: true or Visible: false, avoids positional mistakes in this long list.
        /// </summary>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Document Open([MarshalAs(UnmanagedType.Struct)] [In] ref object FileName, [MarshalAs(UnmanagedType.Struct)] [In] [Optional] ref object ConfirmConversions, [MarshalAs(UnmanagedType.Struct)] [In] [Optional] ref object ReadOnly, [MarshalAs(UnmanagedType.Struct)] [In] [Optional] ref object AddToRecentFiles, [MarshalAs(UnmanagedType.Struct)] [In] [Optional] ref object PasswordDocument, [MarshalAs(UnmanagedType.Struct)] [In] [Optional] ref object PasswordTemplate, [MarshalAs(UnmanagedType.Struct)] [In] [Optional] ref object Revert, [MarshalAs(UnmanagedType.Struct)] [In] [Optional] ref object WritePasswordDocument, [MarshalAs(UnmanagedType.Struct)] [In] [Optional] ref object WritePasswordTemplate, [MarshalAs(UnmanagedType.Struct)] [In] [Optional] ref object Format, [MarshalAs(UnmanagedType.Struct)] [In] [Optional] ref object Encoding, [MarshalAs(UnmanagedType.Struct)] [In] [Optional] ref object Visible, [MarshalAs(UnmanagedType.Struct)] [In] [Optional] ref object OpenAndRepair, [MarshalAs(UnmanagedType.Struct)] [In] [Optional] ref object DocumentDirection, [MarshalAs(UnmanagedType.Struct)] [In] [Optional] ref object NoEncodingDialog, [MarshalAs(UnmanagedType.Struct)] [In] [Optional] ref object XMLTransform);
    }
}
