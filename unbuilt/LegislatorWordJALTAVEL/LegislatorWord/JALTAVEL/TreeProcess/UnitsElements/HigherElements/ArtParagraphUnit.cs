/*
 * Picks the style for art and par units: by citation type when quoted, and by template type when
 * not.
 */
using LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.UnitElemetns;
using LegislatorWord.JALTAVEL.Templete;

namespace LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.HigherElements {
    public class ArtParagraphUnit : UnitElement {
        public override JaltavelStyles GetJaltavelStyle() {
            if (InCitation) {
                switch (CitationElementType) {
                    case CitationElementType.CitationByLetter:
                        return JaltavelStyles.Style_080_Z_LIT_ART_Par_zm_art_Par_litera;

                    case CitationElementType.CitationByTiret:
                        return JaltavelStyles.Style_095_Z_TIR_ART_Par_zm_art_Par_tiret;

                    // CitationByArtPoint, None and OtherType all take Style_050.
                    default:
                        return JaltavelStyles.Style_050_Z_ART_ART_PAR_zm_artykul_paragraf_artykulem_punktem;
                }

            } else {

                // Order matters: the Otj main-document test runs first, so the next branch only
                // sees Otj units inside attachments.
                if (IsOtjInMainDocument()) {
                    return JaltavelStyles.Style_128_OTJ_USTAWY_artykul_ustawy_w_oryginarlnym_brzmieniu;

                }else if (TemplateType == TemplateType.Otj) {
                    // Children is read directly, so it has to be assigned before the style is
                    // asked for; an empty list selects the date style.
                    if(Children.Count==0) {
                        return JaltavelStyles.Style_177_DATA_OTJ_data_wydania_obwieszczenia_tekstu_jednolitego;
                    }
                    return JaltavelStyles.Style_127_OTJ_OGŁOSZENIE_TEKSTU_JEDNOLITEGO_tekst_załącznika;

                }else if (TemplateType == TemplateType.Uzasadnienie) {
                    return JaltavelStyles.Style_171_TEKST_UZASADNIENIA_poszczególnych_ustępów_uzasadnienia;

                }else if(TemplateType == TemplateType.Memoriał) {
                    return JaltavelStyles.Style_138_PKT_TRE_MEM_punkty_w_załączniku_memoriał;
                }else {
                    return JaltavelStyles.Style_022_PAR_preambua_ustawy;
                }
            }
        }
    }
}
