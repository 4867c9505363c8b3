/*
 * Unit element that always returns the same style, ignoring whether it appears in a citation.
 */
using LegislatorWord.JALTAVEL.Extensions;

namespace LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.Attachments
{
    class AttachmentTitleElements : UnitElement
    {
        public override JaltavelStyles GetJaltavelStyle()
        {
            return JaltavelStyles.Style_006_TYTUL_AKTU;
        }
    }
}
