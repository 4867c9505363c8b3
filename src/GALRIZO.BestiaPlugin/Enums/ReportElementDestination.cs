using System.ComponentModel;

namespace GALRIZO.BestiaPlugin.Enums
{
    /// <summary>
    /// Two destinations with Description labels. Here Attachment is 0 and Paragraph is 1, the
    /// reverse of GenerateOutputKind, so a numeric cast between the two enums does not keep the
    /// names.
    /// </summary>
    public enum ReportElementDestination
    {
        [Description("Załącznik")]
        Attachment,
        [Description("Paragraf")]
        Paragraph,
    }
}
