/*
 * Picks a point's style. When quoted it goes by citation type, with None and OtherType sharing the
 * art-or-point style. When unquoted it gets the OTJ subpoint style in Otj main-document text, or
 * the plain point style otherwise.
 */
using LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.Attachments;
using LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.HigherElements;

namespace LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.UnitElemetns {
    public class PunktUnit : UnitElement {
        
        public override JaltavelStyles GetJaltavelStyle() {
            if (this.InCitation) {
                switch(this.CitationElementType) {
                    case CitationElementType.CitationByLetter:
                        return JaltavelStyles.Style_082_Z_LIT_PKT_zm_pkt_litera;
                    case CitationElementType.CitationByTiret:
                        return JaltavelStyles.Style_097_Z_TIR_PKT_zm_pkt_tiret;
                    case CitationElementType.CitationByArtPoint:
                        return JaltavelStyles.Style_053_Z_PKT_zm_pkt_artykulem_punktem;
                    default:
                    return JaltavelStyles.Style_053_Z_PKT_zm_pkt_artykulem_punktem;
                }
            } else {
                // Only the Otj template outside attachments counts here, per IsOtjInMainDocument.
                if (IsOtjInMainDocument()) {
                    return JaltavelStyles.Style_180_PPKT_OTJ_podpunkt_w_obwieszczeniu_tekstu_jednolitego_np_1;
                }
                return JaltavelStyles.Style_015_PKT_punkt;
            }
        }
    }
}
