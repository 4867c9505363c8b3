/*
 * Unit element that always returns one fixed style and is flagged from construction as lying
 * outside the main document.
 */
using LegislatorWord.JALTAVEL.Extensions;

namespace LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.Attachments
{
    class AttachmentElements : UnitElement
    {
        public AttachmentElements()
        {
            IsOutsideMainDocument = true;
        }

        public override JaltavelStyles GetJaltavelStyle()
        {
            return JaltavelStyles.Style_042_Tekst_Zalacznik_Do;
        }
    }
}
