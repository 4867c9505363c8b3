/*
 * Switches to the Z_ style when InCitation is set; the pair matches the main styles of DzialUnit
 * and BigLetterUnit.
 */
using LegislatorWord.JALTAVEL.Extensions;

namespace LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.HigherElements
{
    public class TytulHigherUnit : UnitElement
    {
        public override JaltavelStyles GetJaltavelStyle()
        {
            if (InCitation)
                return JaltavelStyles.Style_047_Z_TYT_DZ_OZN_zm_ozn_tytulu_dzialu_artykulem_punktem;

            return JaltavelStyles.Style_009_TYT_DZ_OZN_oznaczenie_tytulu_lub_dzialu;
        }
    }
}
