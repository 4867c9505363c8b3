/*
 * Embedded COM declarations for the slice of the Word object model this add-in calls. They cover
 * the Documents collection (enumeration, Count, Open), the Windows collection (Count and an
 * indexer) and a Window (its document, caption and Activate). ComImport with TypeIdentifier lets
 * the runtime match these interfaces by GUID to Word's real types, so only the members declared
 * here can be called. Their DispIds must stay equal to Word's.
 */
namespace Microsoft.Office.Interop.Word
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

	[ComImport]
	[Guid("0002096C-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[DefaultMember("Item")]
	public interface Documents : IEnumerable
	{
		/// <summary>
		/// DispId -4 is the standard COM new-enum id. The custom marshaler wraps Word's
		/// IEnumVARIANT as an IEnumerator, so foreach can walk the open documents.
		/// </summary>
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		[DispId(2)]
		int Count
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}

		/// <summary>
		/// Every argument is a ref object marshalled as a VARIANT. Only FileName is required;
		/// callers fill the optional ones with Missing.Value or omit them.
		/// </summary>
		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Document Open([In][MarshalAs(UnmanagedType.Struct)] ref object FileName, [In][MarshalAs(UnmanagedType.Struct)][Optional] ref object ConfirmConversions, [In][MarshalAs(UnmanagedType.Struct)][Optional] ref object ReadOnly, [In][MarshalAs(UnmanagedType.Struct)][Optional] ref object AddToRecentFiles, [In][MarshalAs(UnmanagedType.Struct)][Optional] ref object PasswordDocument, [In][MarshalAs(UnmanagedType.Struct)][Optional] ref object PasswordTemplate, [In][MarshalAs(UnmanagedType.Struct)][Optional] ref object Revert, [In][MarshalAs(UnmanagedType.Struct)][Optional] ref object WritePasswordDocument, [In][MarshalAs(UnmanagedType.Struct)][Optional] ref object WritePasswordTemplate, [In][MarshalAs(UnmanagedType.Struct)][Optional] ref object Format, [In][MarshalAs(UnmanagedType.Struct)][Optional] ref object Encoding, [In][MarshalAs(UnmanagedType.Struct)][Optional] ref object Visible, [In][MarshalAs(UnmanagedType.Struct)][Optional] ref object OpenAndRepair, [In][MarshalAs(UnmanagedType.Struct)][Optional] ref object DocumentDirection, [In][MarshalAs(UnmanagedType.Struct)][Optional] ref object NoEncodingDialog, [In][MarshalAs(UnmanagedType.Struct)][Optional] ref object XMLTransform);
	}

	[ComImport]
	[Guid("00020961-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	public interface Windows : IEnumerable
	{
		[DispId(2)]
		int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(2)]
			get;
		}

		/// <summary>
		/// DispId 0 makes this the collection's default member. Index is passed as a VARIANT, so
		/// the caller picks its type.
		/// </summary>
		[DispId(0)]
		Window this[[MarshalAs(UnmanagedType.Struct)][In] object Index]
		{
			[DispId(0)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}

	[ComImport]
	[Guid("00020962-0000-0000-C000-000000000046")]
	[DefaultMember("Caption")]
	[TypeIdentifier]
	public interface Window
	{
		[DispId(2)]
		Document Document
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Default member of Window (DispId 0), read and written as a BSTR.
		/// </summary>
		[DispId(0)]
		string Caption
		{
			[DispId(0)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(0)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Makes this window the active one in Word.
		/// </summary>
		[DispId(100)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Activate();
	}
}
