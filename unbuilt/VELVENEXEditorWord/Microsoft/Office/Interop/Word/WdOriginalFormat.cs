/*
 * Word's options for the format a document is saved in on close: Word format, its original format,
 * or ask the user.
 */
namespace Microsoft.Office.Interop.Word
{
    using System.Runtime.InteropServices;

    [Guid("62694D53-8F38-33E2-8753-E19D97489C30"), TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdOriginalFormat")]
    public enum WdOriginalFormat
    {
        wdWordDocument = 0x0,
        wdOriginalDocumentFormat = 0x1,
        wdPromptUser = 0x2
    }
}
