/*
 * Declares the COM collection of custom XML parts with an Add method and a namespace filter.
 * ComImport and TypeIdentifier let the runtime match it to the Office type that has the same GUID.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Microsoft.Office.Core
{
    [ComImport]
    [TypeIdentifier]
    [Guid("000CDB09-0000-0000-C000-000000000046")]
    [DefaultMember("Item")]
    public interface _CustomXMLParts : _IMsoDispObj, IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809347)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CustomXMLPart Add([In][Optional][DefaultParameterValue("")][MarshalAs(UnmanagedType.BStr)] string XML, [In][Optional][MarshalAs(UnmanagedType.Struct)] object SchemaCollection);

        /// <summary>
        /// Returns another parts collection that holds only the parts using the given namespace
        /// URI.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809349)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CustomXMLParts SelectByNamespace([In][MarshalAs(UnmanagedType.BStr)] string NamespaceURI);
    }
}
