/*
 * Gives every tytul_tytul unit Style_049, with no other input read.
 */
namespace LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.HigherElements
{
    public class TytulTytulHigherUnit : UnitElement
    {
        public override JaltavelStyles GetJaltavelStyle() {
            return JaltavelStyles.Style_049_TYTUŁ_tytuł_tytułu;
        }
    }
}
