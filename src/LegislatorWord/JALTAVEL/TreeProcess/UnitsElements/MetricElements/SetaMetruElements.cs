/*
 * Styles for the heading units of a document: its type, number, date, issuing organ and subject.
 * Each returns an OTJ style when the template is Otj and the standard act style otherwise. The
 * type, number and issuing organ share Style_176 under Otj and Style_004 otherwise.
 */
using LegislatorWord.JALTAVEL.Templete;

namespace LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.MetricElements{
    public class TypDocumentuUnit : UnitElement{

        public override JaltavelStyles GetJaltavelStyle() {
            // Only the template type is read; citation and attachment flags play no part for these
            // units.
            if(this.TemplateType == TemplateType.Otj) {
                return JaltavelStyles.Style_176_TEKST_OBWIESZCZENIE_NAZWA_ORGANU_WYDAJĄCEGO_OTJ;
            }
            return JaltavelStyles.Style_004_OZN_RODZ_AKTU_ustawa_lub_rozporzadzenie_organ_wydający;
        }
    }

    public class NRDocumentuUnit : UnitElement {

        public override JaltavelStyles GetJaltavelStyle() {
            if (this.TemplateType == TemplateType.Otj) {
                return JaltavelStyles.Style_176_TEKST_OBWIESZCZENIE_NAZWA_ORGANU_WYDAJĄCEGO_OTJ;
            }
            return JaltavelStyles.Style_004_OZN_RODZ_AKTU_ustawa_lub_rozporzadzenie_organ_wydający;
        }
    }

    public class DataDokumentu : UnitElement {

        public override JaltavelStyles GetJaltavelStyle() {
            if (this.TemplateType == TemplateType.Otj) {
                // Under Otj the date gets the same Style_177 that ArtParagraphUnit gives an Otj
                // attachment article with no children.
                return JaltavelStyles.Style_177_DATA_OTJ_data_wydania_obwieszczenia_tekstu_jednolitego;
            }
            return JaltavelStyles.Style_005_DATA_AKTU;
        }
    }

    public class OrganWydajacy : UnitElement {
        public override JaltavelStyles GetJaltavelStyle() {
            if (this.TemplateType == TemplateType.Otj) {
                return JaltavelStyles.Style_176_TEKST_OBWIESZCZENIE_NAZWA_ORGANU_WYDAJĄCEGO_OTJ;
            }
            return JaltavelStyles.Style_004_OZN_RODZ_AKTU_ustawa_lub_rozporzadzenie_organ_wydający;
        }
    }

    public class PrzedmiotRegulacji : UnitElement {
        public override JaltavelStyles GetJaltavelStyle() {
            if (this.TemplateType == TemplateType.Otj) {
                return JaltavelStyles.Style_178_TYTUŁ_OTJ_przedmiot_obwieszczenia_tekstu_jednolitego;
            }
            return JaltavelStyles.Style_006_TYTUL_AKTU;
        }
    }
}
