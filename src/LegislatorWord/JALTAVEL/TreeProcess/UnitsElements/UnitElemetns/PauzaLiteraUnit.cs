/*
 * Picks the style for the common part that closes a letter list. A quoted one is styled by
 * citation type and by whether its parent is a quoted point; an unquoted one gets
 * Style_019_CZ_WSP_LIT.
 */
namespace LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.UnitElemetns{
    public class PauzaLiteraUnit : UnitElement{
        public override JaltavelStyles GetJaltavelStyle(){
            if (this.InCitation){
                NestingPointLetterService nestingService = new NestingPointLetterService();
                // Point only when the direct parent unit is named pkt and is quoted; anything else
                // counts as Other.
                ElementNestingLevel elementNesting =nestingService.GetLetterNesting(this);

                switch (this.CitationElementType){
                    case CitationElementType.CitationByArtPoint :
                        if (elementNesting == ElementNestingLevel.Point){
                            return JaltavelStyles.Style_061_Z_CZ_WSP_LIT_w_PKT_zm_czesci_wsp_lit_w_pkt_artykulem_punktem;
                        }else{
                            return JaltavelStyles.Style_060_Z_CZ_WSP_LIT_zm_czesci_wsp_lit_artykulem_punktem;
                        }
                    case CitationElementType.CitationByLetter:
                        if (elementNesting == ElementNestingLevel.Point){
                            return JaltavelStyles.Style_090_Z_LIT_CZ_WSP_LIT_w_PKT_zm_czesci_wsp_lit_w_pkt_litera;
                        }else{
                            return JaltavelStyles.Style_089_Z_LIT_CZ_WSP_LIT_zm_czesci_wsp_lit_litera;
                        }
                    case CitationElementType.CitationByTiret:
                        if (elementNesting == ElementNestingLevel.Point){
                            return JaltavelStyles.Style_105_Z_TIR_CZ_WSP_LIT_w_PKT_zm_czesci_wsp_lit_w_pkt_tiret;
                        }else{
                            return JaltavelStyles.Style_104_Z_TIR_CZ_WSP_LIT_zm_czesci_wsp_lit_tiret;
                        }
                    // None and OtherType land here and get the art-or-point style without a point
                    // variant, even when nesting is Point.
                    default:
                        return JaltavelStyles.Style_060_Z_CZ_WSP_LIT_zm_czesci_wsp_lit_artykulem_punktem;
                }

            }else{
                return JaltavelStyles.Style_019_CZ_WSP_LIT;
            }
        }
    }
}
