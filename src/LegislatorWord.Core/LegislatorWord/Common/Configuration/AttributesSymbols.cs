/*
 * String keys for document attributes, grouped here so callers share one spelling. Match on the
 * values: NR_PROJEKTU and DATA_PROJEKTU put their words in the reverse order of the constant
 * names.
 */
namespace LegislatorWord.Common.Configuration
{
    public static class AttributesSymbols
    {
        public const string ORGAN_WYDAJACY = "organ_wydajacy";
        public const string NR_DOKUMENTU = "nr_dokumentu";
        public const string DATA_DOKUMENTU = "data_dokumentu";
        public const string PRZEDMIOT_REGULACJI = "przedmiot_regulacji";
        public const string NR_PROJEKTU = "projekt_nr";
        public const string DATA_PROJEKTU = "data_projekt";
        public const string TYP_DOKUMENTU = "typ_dokumentu";
        public const string STRONA = "strona";
        public const string PODPIS = "podpis";
        public const string PODSTAWA_PRAWNA = "podstawa_prawna";
    }
}
