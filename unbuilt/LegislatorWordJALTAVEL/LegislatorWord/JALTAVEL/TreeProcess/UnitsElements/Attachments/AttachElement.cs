/*
 * Styles attachment units by the name of their parent unit, and gives every attachment title unit
 * the attachment label style.
 */
namespace LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.Attachments {
    public class AttachmentElements : UnitElement {
        public override JaltavelStyles GetJaltavelStyle() {

            // Names are checked in order and the first match wins. A null parent, or a name
            // matching none of them, gives Style_153.
            if (Parent != null) {
                if (Parent.Name == "zalacznik" || Parent.Name== "zalacznik_zalacznika") {
                    return JaltavelStyles.Style_148_Ozn_Zal_ZalLubOdn_oznaczenie_zalacznika;
                }
                if(Parent.Name == "zalacznik_tytul") {
                    return JaltavelStyles.Style_149_Tytul_Oz_Zal_tytul_nad_lub_pod_zalacznikiem;
                }
                // The template type and citation flags are not read; only the parent's Name
                // decides.
                if(Parent.Name == "zalacznik_typDokumentu") {
                    return JaltavelStyles.Style_170_OZNACZENIE_ORGANU_WYDAJĄCEGO_OT_Z1_pierwszego_zał;
                }
                if (Parent.Name == "zalacznik_organWydawajacy") {
                    return JaltavelStyles.Style_172_TEKST_OT_Z1_nazwa_organu_wydającego_w_pierwszym_załączniku_OTJ;
                }
                if (Parent.Name == "zalacznik_dataDokumentu") {
                    return JaltavelStyles.Style_177_DATA_OTJ_data_wydania_obwieszczenia_tekstu_jednolitego;
                }
            }
            return JaltavelStyles.Style_153_ZAŁ_ART_zal_artykul_w_zalaczniku;
        }
    }

    public class AttachmentTitleElements : UnitElement {
        public override JaltavelStyles GetJaltavelStyle() {
            return JaltavelStyles.Style_148_Ozn_Zal_ZalLubOdn_oznaczenie_zalacznika;
        }
    }
}
