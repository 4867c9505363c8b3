/*
 * Chooses a letter's style from three things: whether it is quoted, whether its parent is a quoted
 * point, and the citation type it inherited from the tree service.
 */
namespace LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.UnitElemetns {
    public class LiteraUnit : UnitElement {

        public override JaltavelStyles GetJaltavelStyle() {

            // Outside a citation, neither the parent nor the citation type is consulted.
            if (this.InCitation){
                // Like the nesting service, only a quoted point counts as the letter's point.
                if (Parent is PunktUnit && Parent.InCitation) {
                    switch (this.CitationElementType) {
                        case CitationElementType.CitationByLetter:
                            return JaltavelStyles.Style_084_Z_LIT_LIT_w_PKT_zm_lit_w_pkt_litera;
                        case CitationElementType.CitationByTiret:
                            return JaltavelStyles.Style_099_Z_TIR_LIT_w_PKT_zm_lit_w_pkt_tiret;
                        // CitationByArtPoint, OtherType and None all fall here.
                        default:
                            return JaltavelStyles.Style_055_Z_LIT_w_PKT_zm_lit_w_pkt_artykulem_punktem;

                    }
                }else {
                    switch (this.CitationElementType) {
                        case CitationElementType.CitationByLetter:
                            return JaltavelStyles.Style_083_Z_LIT_LIT_zm_lit_litera;
                        case CitationElementType.CitationByTiret:
                            return JaltavelStyles.Style_098_Z_TIR_LIT_zm_lit_tiret;
                        // Same grouping as above, giving the plain
                        // letter-amended-by-article-or-point style.
                        default:
                            return JaltavelStyles.Style_054_Z_LIT_zm_lit_artykulem_punktem;

                    }
                }
            }else {
                return JaltavelStyles.Style_016_Litera;
            }
        }
    }
}
