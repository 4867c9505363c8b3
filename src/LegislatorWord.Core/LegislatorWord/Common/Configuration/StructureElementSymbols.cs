/*
 * Names of structure elements in a document, mostly in camelCase. ZALACZNIK_ZALACZNIKA uses
 * underscores instead, and the legal-basis and date names differ from their snake_case
 * counterparts in AttributesSymbols.
 */
namespace LegislatorWord.Common.Configuration
{
    public static class StructureElementSymbols
    {
        public const string PODSTAWA_PRAWNA = "podstawaPrawna";
        public const string PRZEDMIOT_REGULACJI = "przedmiotRegulacji";
        public const string DATA_DOKUMENTU = "dataDokumentu";
        public const string TYP_DOKUMENTU = "typDokumentu";
        public const string ZALACZNIK_BINARNY = "zalacznikBinarny";
        public const string ZALACZNIK = "zalacznik";
        public const string ZALACZNIK_ZALACZNIKA = "zalacznik_zalacznika";
    }
}
