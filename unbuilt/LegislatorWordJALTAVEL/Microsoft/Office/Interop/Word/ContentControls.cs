/*
 * Embedded COM view of Word's content-control collection that exposes only enumeration, so callers
 * walk it with foreach.
 */
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [DefaultMember("Item")]
    [TypeIdentifier]
    [Guid("804CD967-F83B-432D-9446-C61A45CFEFF0")]
    [ComImport]
    public interface ContentControls : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard COM new-enumerator id. The custom marshaler turns the returned
        /// IEnumVARIANT into a .NET IEnumerator.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
