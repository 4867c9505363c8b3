/*
 * Declares only Export from Word's COM Chart interface. It writes the chart to FileName and
 * returns the COM boolean result, and FilterName and Interactive may be omitted, travelling as
 * VARIANTs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [ComImport]
    [TypeIdentifier]
    [Guid("6FFA84BB-A350-4442-BB53-A43653459A84")]
    public interface Chart
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743882)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool Export([In] [MarshalAs(UnmanagedType.BStr)] string FileName, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object FilterName, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Interactive);
    }
}
