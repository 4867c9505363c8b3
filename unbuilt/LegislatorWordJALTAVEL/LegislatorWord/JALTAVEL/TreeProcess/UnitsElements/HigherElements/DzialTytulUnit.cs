/*
 * Gives every dział title unit Style_047, whatever its flags.
 */
namespace LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.HigherElements {
    public class DzialTytulUnit : UnitElement {
        public override JaltavelStyles GetJaltavelStyle() {
            return JaltavelStyles.Style_047_DZIAŁ_tytuł_działu;
        }
    }
}
