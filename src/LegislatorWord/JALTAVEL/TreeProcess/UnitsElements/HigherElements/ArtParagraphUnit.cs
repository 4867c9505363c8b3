/*
 * Picks one of two styles for this unit depending on InCitation, using the Z_ prefixed style
 * inside a citation.
 */
using LegislatorWord.JALTAVEL.Extensions;

namespace LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.HigherElements
{
    public class ArtParagraphUnit : UnitElement
    {
        public override JaltavelStyles GetJaltavelStyle()
        {
            if (InCitation)
                return JaltavelStyles.Style_051_Z_ART_Par_zm_art_Par_artykulem_punktem;

            return JaltavelStyles.Style_013_ART_PAR_ustawy;
        }
    }
}
