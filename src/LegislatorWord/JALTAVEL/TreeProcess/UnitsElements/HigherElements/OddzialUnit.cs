/*
 * Provides a main style and a title style, each taking its Z_ variant inside a citation; the main
 * pair equals RozdzialUnit's.
 */
using LegislatorWord.JALTAVEL.Extensions;

namespace LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.HigherElements
{
    public class OddzialUnit : UnitElement
    {
        public override JaltavelStyles GetJaltavelStyle()
        {
            if (InCitation)
                return JaltavelStyles.Style_049_Z_ROZDZ_ODDZ_OZN_zm_ozn_rozdz_oddz_artykulem_punktem;

            return JaltavelStyles.Style_011_ROZDZ_ODDZ_OZN_oznaczenie_rozdzialu_lub_oddzialu;

        }

        /// <summary>
        /// Returns the same two styles as RozdzialTytulUnit.GetJaltavelStyle.
        /// </summary>
        public JaltavelStyles GetTitleStyle()
        {
            if (InCitation)
                return JaltavelStyles.Style_050_Z_ROZDZ_ODDZ_PRZEDM_zm_przedm_rozdz_oddz_artykulem_punktem;

            return JaltavelStyles.Style_012_ROZDZ_ODDZ_PRZEDM;
        }
    }
}
