/*
 * Picks a ustęp unit's style from the citation type when quoted, and from the Otj main-document
 * case when not.
 */
using LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.Attachments;
using LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.HigherElements;

namespace LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.UnitElemetns {
    /// <summary>
    /// A paragraph unit (ustęp); note that indent amendment and every other type except letter
    /// amendment map to the ustęp article-or-point style.
    /// </summary>
    public class UstepUnit : UnitElement {
        public override JaltavelStyles GetJaltavelStyle() {
            if (this.InCitation) {
                switch (CitationElementType) {
                    case CitationElementType.CitationByLetter:
                        return JaltavelStyles.Style_081_Z_LIT_UST_Par_zm_ust_Par_litera;

                    case CitationElementType.CitationByTiret:
                        return JaltavelStyles.Style_052_Z_UST_Par_zm_ust_Par_artykulem_punktem;

                    // None and OtherType share the art-or-point style with the tiret case.
                    default:
                        return JaltavelStyles.Style_052_Z_UST_Par_zm_ust_Par_artykulem_punktem;
                }

            } else {
                // An Otj ustęp in main text uses the OTJ point style Style_179; attachments and
                // other templates use Style_014.
                if (IsOtjInMainDocument()) {
                    return JaltavelStyles.Style_179_PKT_OTJ_punkt_obwieszczenia_tekstu_jednolitego_np_1;
                }
                return JaltavelStyles.Style_014_UST__paragraph_np_kodeksu;
            }
        }
    }
}
