/*
 * Holds string constants in an abstract class that has no other members, so callers reach them
 * only as Consts.Name. The first block pairs names such as Dzialy and Dzial or Paragrafy and
 * Paragraf. The second lists field names such as ID, Symbol, DataOd and DataDo, and the last four
 * are GUID-formatted strings. These are C# const fields, so their values are copied into each
 * calling assembly at compile time. Changing one therefore means rebuilding every assembly that
 * uses it.
 */
namespace GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage
{
    public abstract class Consts
    {
        /// <summary>
        /// Each value is a literal string compared exactly as written, so spelling and case matter.
        /// Renaming a constant leaves its value as it is, but changing the value changes what every
        /// caller reads or writes.
        /// </summary>
        public const string PaczkaSlownikowKlasyfikacjiBudzetowej = "PaczkaSlownikowKlasyfikacjiBudzetowej";
        public const string Wersja = "Wersja";
        public const string Dzialy = "Dzialy";
        public const string Dzial = "Dział";
        public const string Rozdzialy = "Rozdzialy";
        public const string Rozdzial = "Rozdzial";
        public const string Paragrafy = "Paragrafy";
        public const string Paragraf = "Paragraf";
        public const string FinansowaniaParagrafow = "FinansowaniaParagrafow";
        public const string FinansowanieParagrafu = "FinansowanieParagrafu";
        public const string GrupyParagrafow = "GrupyParagrafow";
        public const string GrupaParagrafu = "GrupaParagrafu";
        public const string ParagrafyWGrupach = "ParagrafyWGrupach";
        public const string ParagrafWGrupie = "ParagrafWGrupie";
        public const string Rozporzadzenia = "Rozporzadzenia";
        public const string Rozporzadzenie = "Rozporzadzenie";

        /// <summary>
        /// These values differ in case from the constant names ("ConstID" and "ID"), so callers
        /// must use the constant rather than its name typed as text.
        /// </summary>
        public const string ConstId = "ConstID";
        public const string Id = "ID";
        public const string Symbol = "Symbol";
        public const string SymbolDzialu = "SymbolDzialu";
        public const string Tekst = "Tekst";
        public const string Uwagi = "Uwagi";
        public const string Data = "Data";
        public const string DataOd = "DataOd";
        public const string DataDo = "DataDo";
        public const string RozporzadzenieID = "RozporzadzenieID";
        public const string Atrybut = "Atrybut";
        public const string AtrybutWystepujeWTypieJednostki = "AtrybutWystepujeWTypieJednostki";
        public const string TypID = "TypID";
        public const string NadrzednaID = "NadrzednaID";
        public const string AtrybutKategoria = "AtrybutKategoria";
        public const string WartoscBitowa = "WartoscBitowa";
        public const string RodzajID = "RodzajID";
        public const string ParagrafID = "ParagrafID";
        public const string GrupaID = "GrupaID";
        public const string Atrybut4P = "Atrybut4P";
        public const string DziennikUstaw = "DziennikUstaw";
        public const string DataPodjecia = "DataPodjecia";
        public const string DataWejscia = "DataWejscia";
        public const string StatusID = "StatusID";
        public const string WSprawie = "WSprawie";
        public const string OrganPodejmujacy = "OrganPodejmujacy";

        //ConstId values store in dictionaries
        public const string IncomeParagraphs = "51e7f642-f9d8-42a8-b954-9802f3eda7de";
        public const string ExpensesParagraphs = "681b293f-7716-4949-a463-8efa34dcf2d4";
        public const string RevenuesParagraphs = "9cfa4cec-a51b-4ab2-8e54-a9c0704cfe69";
        public const string ExpendituresParagraphs = "45e19fdd-165e-45e1-b957-a68502060efe";
    }
}
