/*
 * Uses the Z_ style inside a citation and the plain one otherwise, the same pair
 * OddzialUnit.GetTitleStyle returns.
 */
using LegislatorWord.JALTAVEL.Extensions;

namespace LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.HigherElements
{
    public class RozdzialTytulUnit : UnitElement
    {
        public override JaltavelStyles GetJaltavelStyle()
        {
            if (InCitation)
                return JaltavelStyles.Style_050_Z_ROZDZ_ODDZ_PRZEDM_zm_przedm_rozdz_oddz_artykulem_punktem;

            return JaltavelStyles.Style_012_ROZDZ_ODDZ_PRZEDM;
        }
    }
}
