/*
 * Styles the higher units księga, część, dział, rozdział and tytuł by whether they have children.
 * A unit with children gets its top style, and one without gets its bottom style.
 */
namespace LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.HigherElements
{
    public class BookUnit : HigherUnit {
        public override JaltavelStyles GetJaltavelStyle() {
            // Children must be assigned before this is called; an empty list picks the bottom
            // style.
            if(Children.Count>0) {
                return JaltavelStyles.Style_041_KSIEGA_KSIĘGA_LUB_ROZDZIAŁ_u_góry;
            }
            return JaltavelStyles.Style_042_KSIEGA_KSIĘGA_LUB_ROZDZIAŁ_u_dołu;
        }
    }

    /// <summary>
    /// Per the tree service switch, CzescUnit also serves cyfraRzymskaWyzszegoRzedu and
    /// wielkaLiteraWyzszegoRzedu nodes.
    /// </summary>
    public class CzescUnit : HigherUnit {
        public override JaltavelStyles GetJaltavelStyle() {
            if (Children.Count > 0) {
                return JaltavelStyles.Style_037_CZĘŚĆ_u_góry;
            }
            return JaltavelStyles.Style_038_CZĘŚĆ_u_dołu;
        }
    }

    public class DzialUnit : HigherUnit {
        public override JaltavelStyles GetJaltavelStyle() {
            if (Children.Count > 0) {
                return JaltavelStyles.Style_043_DZIAŁ_u_góry;
            }
            return JaltavelStyles.Style_044_DZIAŁ_u_dołu;
        }
    }

    public class RozdzialUnit : HigherUnit {
        public override JaltavelStyles GetJaltavelStyle() {
            if (Children.Count > 0) {
                return JaltavelStyles.Style_045_ROZDZIAŁ_u_góry;
            }
            return JaltavelStyles.Style_046_ROZDZIAŁ_u_dołu;
        }
    }

    public class TytulHigherUnit : HigherUnit {
        public override JaltavelStyles GetJaltavelStyle() {
            if (Children.Count > 0) {
                return JaltavelStyles.Style_039_TYTUŁ_u_góry;
            }
            return JaltavelStyles.Style_040_TYTUŁ_u_dołu;
        }
    }
}
