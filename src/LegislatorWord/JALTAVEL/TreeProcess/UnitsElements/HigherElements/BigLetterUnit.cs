/*
 * Chooses between two styles by InCitation, returning exactly the same pair as DzialUnit and
 * TytulHigherUnit, so these units are formatted alike.
 */
using LegislatorWord.JALTAVEL.Extensions;
using LegislatorWord.JALTAVEL.TreeProcess.UnitsElements;

namespace LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.HigherElements
{

    public class BigLetterUnit : UnitElement
    {
        public override JaltavelStyles GetJaltavelStyle()
        {
            if (InCitation)
                return JaltavelStyles.Style_047_Z_TYT_DZ_OZN_zm_ozn_tytulu_dzialu_artykulem_punktem;
            return JaltavelStyles.Style_009_TYT_DZ_OZN_oznaczenie_tytulu_lub_dzialu;
        }
    }
}
