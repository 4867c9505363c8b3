/*
 * Picks a tiret's style. NestingPointLetterService places a quoted tiret as in a letter within a
 * point, in a letter, or elsewhere, and the citation type picks one of three helpers that map that
 * nesting to a style. An unquoted tiret always gets Style_017_Tiret.
 */
namespace LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.UnitElemetns {
    public class TiretUnit : UnitElement {
        public override JaltavelStyles GetJaltavelStyle() {

            if (InCitation) {

                NestingPointLetterService nestingPointLetter = new NestingPointLetterService();
                // Only quoted ancestors count. A tiret in a quoted lit that is in a quoted pkt is
                // Point, one in a quoted lit alone is Letter, and one directly in a point is
                // Other.
                ElementNestingLevel elementNesting = nestingPointLetter.GetTiretElementNesting(this);

                switch (CitationElementType) {
                    case CitationElementType.CitationByLetter:
                        return GetTirretCitationByLetter(elementNesting);
                    case CitationElementType.CitationByArtPoint:
                        return GetTiretCitationByPoint(elementNesting);
                    case CitationElementType.CitationByTiret:
                        return GetTiretCitationByTiret(elementNesting);
                    // None and OtherType are styled like an article-or-point citation.
                    default:
                        return GetTiretCitationByPoint(elementNesting);
                }

            } else {
                return JaltavelStyles.Style_017_Tiret;
            }
        }

        /// <summary>
        /// Example: Letter nesting under a tiret citation gives Style_101, and Other gives
        /// Style_100.
        /// </summary>
        private JaltavelStyles GetTiretCitationByTiret(ElementNestingLevel elementNesting) {
            // tiret zmieniany -inny  tiretem

            if (elementNesting == ElementNestingLevel.Point) {
                return JaltavelStyles.Style_102_Z_TIR_TIR_w_PKT_zm_tir_w_pkt_tiret;
            } else {
                if (elementNesting == ElementNestingLevel.Letter) {
                    return JaltavelStyles.Style_101_Z_TIR_TIR_w_LIT_zm_tir_w_lit_tiret;
                } else {
                    return JaltavelStyles.Style_100_Z_TIR_TIR_zm_tir_tiret;
                }
            }
        }

        private JaltavelStyles GetTiretCitationByPoint(ElementNestingLevel elementNesting) {
            // tiret zmieniany -inny  art.(paragraf) punktem
            switch (elementNesting) {
                case ElementNestingLevel.Letter:
                    return JaltavelStyles.Style_057_Z_TIR_w_LIT_zm_tir_w_lit_artykulem_punktem;

                case ElementNestingLevel.Point:
                    return JaltavelStyles.Style_058_Z_TIR_w_PKT_zm_tir_w_pkt_artykulem_punktem;

                case ElementNestingLevel.Other:
                    return JaltavelStyles.Style_056_Z_TIR_zm_tir_artykulem_punktem;

                default:
                    return JaltavelStyles.Style_056_Z_TIR_zm_tir_artykulem_punktem;
            }
        }

        /// <summary>
        /// Point is tested first, then Letter; any other value, Other included, gives Style_085.
        /// </summary>
        private JaltavelStyles GetTirretCitationByLetter(ElementNestingLevel elementNesting) {
            if (elementNesting == ElementNestingLevel.Point) {
                return JaltavelStyles.Style_087_Z_LIT_TIR_w_PKT_zm_tir_w_pkt_litera;
            } else {
                if (elementNesting == ElementNestingLevel.Letter) {
                    return JaltavelStyles.Style_086_Z_LIT_TIR_w_LIT_zm_tir_w_lit_litera;
                } else {
                    return JaltavelStyles.Style_085_Z_LIT_TIR_zm_tir_litera;
                }
            }
        }
    }
}
