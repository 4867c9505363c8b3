/*
 * Names the two PDF drawer implementations, Aspose and iText.
 */
namespace VELVENEX.Export.Redaction.PdfDrawerConcrete
{
    public enum PdfDrawerType
    {
        AsposeDrawer,
        ItextDrawer

    }
}
