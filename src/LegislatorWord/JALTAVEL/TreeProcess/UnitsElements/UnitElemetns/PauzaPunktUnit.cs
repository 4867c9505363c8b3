/*
 * Picks the style for the common part that closes a point list: by citation type when quoted, and
 * by the Otj main-document case when not.
 */
using LegislatorWord.JALTAVEL.TreeProcess;

namespace LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.UnitElemetns {
    public class PauzaPunktUnit : UnitElement {

        public override JaltavelStyles GetJaltavelStyle() {
            if (InCitation) {
                switch(CitationElementType) {
                    case CitationElementType.CitationByLetter:
                        return JaltavelStyles.Style_088_Z_LIT_CZ_WSP_PKT_zm_czesci_wsp_pkt_litera;
                    case CitationElementType.CitationByTiret:
                        return JaltavelStyles.Style_103_Z_TIR_CZ_WSP_PKT_zm_czesci_wsp_pkt_tiret;
                    case CitationElementType.CitationByArtPoint:
                        return JaltavelStyles.Style_059_Z_CZ_WSP_PKT_zm_czesci_wsp_pkt_artykulem_punktem;
                    // None and OtherType take the tiret-citation style, not the art-or-point one.
                    default:
                        return JaltavelStyles.Style_103_Z_TIR_CZ_WSP_PKT_zm_czesci_wsp_pkt_tiret;
                }
            } else {
                // Otj text inside an attachment falls through to Style_018.
                if (IsOtjInMainDocument()) {
                    return JaltavelStyles.Style_181_CZ_WSP_PPKT_OTJ_czesc_wsp_podpunktów_w_obwieszczeniu_tekstu_jednolitego;
                }
                return JaltavelStyles.Style_018_CZ_WSP_PKT;
            }
        }
    }
}
