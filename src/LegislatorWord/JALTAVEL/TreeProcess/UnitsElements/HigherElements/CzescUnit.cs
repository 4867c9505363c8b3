/*
 * Selects its style from InCitation and shares both choices with BookUnit, so the two units are
 * styled identically.
 */
using LegislatorWord.JALTAVEL.Extensions;

namespace LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.HigherElements
{
    public class CzescUnit : UnitElement
    {
        public override JaltavelStyles GetJaltavelStyle()
        {
            if (InCitation)
                return JaltavelStyles.Style_046_Z_CZESCI_KSIEGI_zm_ozn_i_przedm_czesci;

            return JaltavelStyles.Style_008_CZESC_KSIEGA;

        }
    }
}
