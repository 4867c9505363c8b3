/*
 * Embedded COM view of a Word paragraph exposing its Range, which is also the default member at
 * DispId 0, plus a style setter.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [DefaultMember("Range")]
    [TypeIdentifier]
    [Guid("00020957-0000-0000-C000-000000000046")]
    [ComImport]
    public interface Paragraph
    {
        [DispId(0)]
        Range Range
        {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The Style property setter appears as a method taking a VARIANT by ref, so callers pass a
        /// style name or style object boxed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        void set_Style([MarshalAs(UnmanagedType.Struct)] [In] ref object prop);
    }
}
