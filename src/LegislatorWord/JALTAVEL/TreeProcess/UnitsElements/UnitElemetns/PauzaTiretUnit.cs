/*
 * Picks the style for the common part that closes a tiret list. A quoted one gets its nesting from
 * NestingPointLetterService, then one of three helpers chosen by citation type maps Letter, Point
 * and Other nesting to a style. An unquoted one always gets Style_020_CZ_WSP_TIR.
 */
using LegislatorWord.JALTAVEL.TreeProcess;

namespace LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.UnitElemetns{
    public class PauzaTiretUnit : UnitElement{
        public override JaltavelStyles GetJaltavelStyle(){
            if (this.InCitation) {
                NestingPointLetterService nestingLetter = new NestingPointLetterService();
                // Nesting is Point only for a quoted lit inside a quoted pkt, Letter for a quoted
                // lit alone, and Other otherwise.
                ElementNestingLevel elementNesting = nestingLetter.GetTiretElementNesting(this);

                switch (this.CitationElementType) {
                    case CitationElementType.CitationByArtPoint:
                        return this.GetTiretPauseCitationByPoint(elementNesting);
                    case CitationElementType.CitationByLetter:
                        return this.GetTiretPauseCitationByLetter(elementNesting);
                    case CitationElementType.CitationByTiret:
                        return this.GetTiretPauseCitationByTiret(elementNesting);
                    // None and OtherType are handled like an article-or-point citation.
                    default:
                        return this.GetTiretPauseCitationByPoint(elementNesting);
                }

            } else {
                return JaltavelStyles.Style_020_CZ_WSP_TIR;
            }
        }

        /// <summary>
        /// Example: a tiret common part in a quoted lit, amended by a tiret, gets Style_107.
        /// </summary>
        private JaltavelStyles GetTiretPauseCitationByTiret(ElementNestingLevel elementNesting) {

            switch (elementNesting) {
                case ElementNestingLevel.Letter:
                    return JaltavelStyles.Style_107_Z_TIR_CZ_WSP_TIR_w_LIT_zm_czesci_wsp_tir_w_lit_tiret;
                case ElementNestingLevel.Point:
                    return JaltavelStyles.Style_108_Z_TIR_CZ_WSP_TIR_w_PKT_zm_czesci_wsp_tir_tiret;
                default:
                    return JaltavelStyles.Style_106_Z_TIR_CZ_WSP_TIR_zm_czesci_wsp_tir_tiret;
            }
        }

        /// <summary>
        /// The art-or-point helper also serves the default case.
        /// </summary>
        private JaltavelStyles GetTiretPauseCitationByPoint(ElementNestingLevel elementNesting) {

            switch (elementNesting) {
                case ElementNestingLevel.Letter:
                    return JaltavelStyles.Style_063_Z_CZ_WSP_TIR_w_LIT_zm_czesci_wsp_tir_w_lit_artykulem_punktem;
                case ElementNestingLevel.Point:
                    return JaltavelStyles.Style_064_Z_CZ_WSP_TIR_w_PKT_zm_czesci_wsp_tir_w_pkt_artykulem_punktem;
                default:
                    return JaltavelStyles.Style_062_Z_CZ_WSP_TIR_zm_czesci_wsp_tir_artykulem_punktem;
            }
        }

        /// <summary>
        /// Other and any unexpected nesting value both give Style_091.
        /// </summary>
        private JaltavelStyles GetTiretPauseCitationByLetter(ElementNestingLevel elementNesting) {

            switch (elementNesting) {
                case ElementNestingLevel.Letter:
                    return JaltavelStyles.Style_092_Z_LIT_CZ_WSP_TIR_w_LIT_zm_czesci_wsp_tir_w_lit_litera;
                case ElementNestingLevel.Point:
                    return JaltavelStyles.Style_093_Z_LIT_CZ_WSP_TIR_w_PKT_zm_czesci_wsp_tir_w_pkt_litera;
                case ElementNestingLevel.Other:
                    return JaltavelStyles.Style_091_Z_LIT_CZ_WSP_TIR_zm_czesci_wsp_tir_litera;
                default:
                    return JaltavelStyles.Style_091_Z_LIT_CZ_WSP_TIR_zm_czesci_wsp_tir_litera;
            }
        }
    }
}
