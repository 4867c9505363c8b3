/*
 * Provides a main style and a separate title style, each switching to its Z_ variant when
 * InCitation is set.
 */
using LegislatorWord.JALTAVEL.Extensions;

namespace LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.HigherElements
{
    public class DzialUnit : UnitElement
    {
        public override JaltavelStyles GetJaltavelStyle()
        {
            if (InCitation)
                return JaltavelStyles.Style_047_Z_TYT_DZ_OZN_zm_ozn_tytulu_dzialu_artykulem_punktem;
            return JaltavelStyles.Style_009_TYT_DZ_OZN_oznaczenie_tytulu_lub_dzialu;
        }

        /// <summary>
        /// Returns the same pair that DzialTytulUnit and TytulTytulHigherUnit give as their main
        /// style.
        /// </summary>
        public JaltavelStyles GetTitleStyle()
        {
            if (InCitation)
                return JaltavelStyles.Style_048_Z_TYT_DZ_PRZEDM_zm_przedm_tytulu_lub_dzialu_artykulem_punktem;
            return JaltavelStyles.Style_010_TYT_DZ__PRZEDM_przedmiot_regulacji_tytulu_lub_dzialu;

        }


    }
}
