/*
 * Word content control as a COM interface. Range gives the text the control covers, and
 * LockContents controls whether the user can edit that text. PlaceholderText is the building block
 * shown while the control is empty. Tag is a free string that code can store on the control and
 * match against later.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Microsoft.Office.Interop.Word
{
    [ComImport]
    [TypeIdentifier]
    [Guid("EE95AFE3-3026-4172-B078-0E79DAB5CC3D")]
    public interface ContentControl
    {
        [DispId(1)]
        Range Range { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(3)]
        bool LockContents { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(3)] [param: In] set; }
        [DispId(10)]
        BuildingBlock PlaceholderText { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(10)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Tag is marshalled as a BSTR in both directions, and Word saves it with the document.
        /// </summary>
        [DispId(27)]
        string Tag { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(27)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(27)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
    }
}
