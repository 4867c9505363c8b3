/*
 * Three output forms for generated content, valued 0 to 2, so Paragraph is the default.
 */
namespace GALRIZO.BestiaPlugin.Enums
{
    public enum GenerateOutputKind
    {
        Paragraph,
        Attachment,
        BinaryAtachmentExcel
    }
}
