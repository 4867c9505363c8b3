/*
 * Gives every rozdział title unit Style_048, whatever its flags.
 */
namespace LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.HigherElements {
    public class RozdzialTytulUnit : UnitElement {
        public override JaltavelStyles GetJaltavelStyle() {
            return JaltavelStyles.Style_048_ROZDZIAŁ_tytuł_rozdziału;
        }
    }
}
