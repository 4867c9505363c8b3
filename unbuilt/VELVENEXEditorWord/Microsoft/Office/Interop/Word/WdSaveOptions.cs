/*
 * Word's save choices on close: discard changes (0), save them (-1) or prompt the user (-2).
 */
namespace Microsoft.Office.Interop.Word
{
    using System.Runtime.InteropServices;

    [Guid("E1B4A968-3072-3060-B6B7-1A1356D45CA2"), TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdSaveOptions")]
    public enum WdSaveOptions
    {
        wdDoNotSaveChanges = 0x0,
        wdSaveChanges = -1,
        wdPromptToSaveChanges = -2
    }
}
