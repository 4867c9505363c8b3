/*
 * Uses the Z_ style in a citation and the plain one otherwise, the same pair
 * DzialUnit.GetTitleStyle returns.
 */
using LegislatorWord.JALTAVEL.Extensions;

namespace LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.HigherElements
{
    public class DzialTytulUnit : UnitElement
    {
        public override JaltavelStyles GetJaltavelStyle()
        {
            if (InCitation)
                return JaltavelStyles.Style_048_Z_TYT_DZ_PRZEDM_zm_przedm_tytulu_lub_dzialu_artykulem_punktem;
            return JaltavelStyles.Style_010_TYT_DZ__PRZEDM_przedmiot_regulacji_tytulu_lub_dzialu;
        }
    }
}
