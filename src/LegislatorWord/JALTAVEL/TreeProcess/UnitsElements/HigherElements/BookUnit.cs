/*
 * Returns the Z_ variant style inside a citation and the plain one otherwise; CzescUnit maps to
 * the same two styles.
 */
using LegislatorWord.JALTAVEL.Extensions;

namespace LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.HigherElements
{
    public class BookUnit : UnitElement
    {

        public override JaltavelStyles GetJaltavelStyle()
        {
            if (InCitation)
                return JaltavelStyles.Style_046_Z_CZESCI_KSIEGI_zm_ozn_i_przedm_czesci;

            return JaltavelStyles.Style_008_CZESC_KSIEGA;
        }
    }
}
