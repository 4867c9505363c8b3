/*
 * Chooses its style by InCitation and returns the same two styles as OddzialUnit.GetJaltavelStyle,
 * so both units look alike.
 */
using LegislatorWord.JALTAVEL.Extensions;

namespace LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.HigherElements
{
    public class RozdzialUnit : UnitElement
    {
        public override JaltavelStyles GetJaltavelStyle()
        {
            if (InCitation)
                return JaltavelStyles.Style_049_Z_ROZDZ_ODDZ_OZN_zm_ozn_rozdz_oddz_artykulem_punktem;

            return JaltavelStyles.Style_011_ROZDZ_ODDZ_OZN_oznaczenie_rozdzialu_lub_oddzialu;
        }
    }
}
