/*
 * Declares Word's ContentControls collection for enumeration only. GetEnumerator sits under DISPID
 * -4, the standard new-enum id, and the custom marshaler wraps the returned IEnumVARIANT as a .NET
 * IEnumerator.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [ComImport]
    [Guid("804CD967-F83B-432D-9446-C61A45CFEFF0")]
    [TypeIdentifier]
    [DefaultMember("Item")]
    public interface ContentControls : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
