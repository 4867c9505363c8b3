/*
 * Embedded COM view of a Word content control exposing only Delete (DispId 8). With DeleteContents
 * left false, it removes the control but keeps its contents.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [TypeIdentifier]
    [Guid("EE95AFE3-3026-4172-B078-0E79DAB5CC3D")]
    [ComImport]
    public interface ContentControl
    {
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Delete([In] bool DeleteContents = false);
    }
}
