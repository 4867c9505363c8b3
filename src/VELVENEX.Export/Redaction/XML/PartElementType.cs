namespace VELVENEX.Export.Redaction.XML
{
    /// <summary>
    /// Jakiego rodzaju jest to czesc kolekcji do zawierajaca alementy konkretnego typu
    /// </summary>
    public enum PartElementType
    {
        Main,
        Attachment,
        /// <summary>
        /// The island kinds mark attachments held as embedded docx, Excel or XHTML content.
        /// </summary>
        AttachmentIslandDocx,
        AttachmentIslandExcel,
        AttachmentIslandXhtml,
        AttachmentBiary,        
        Amendment,        
        AmendmentBinary
    }
}
