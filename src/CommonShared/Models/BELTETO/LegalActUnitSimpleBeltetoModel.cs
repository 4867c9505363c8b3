/*
 * Adds the attachment, article and paragraph parts of a unit mark to the unit base.
 */
namespace CommonShared.Models.BELTETO
{
    public class LegalActUnitSimpleBeltetoModel : LegalActUnitBaseBeltetoModel
    {
        public string AttachmentUnit { get; set; }

        public string ArticleUnit { get; set; }

        public string ParagraphUnit { get; set; }
    }
}
