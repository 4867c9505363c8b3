/*
 * Holds the XML element and attribute names of the planning document format as string constants,
 * together with a number format and a fixed legal basis text. Many names match the XmlElement and
 * XmlAttribute names on the model classes, and Dochody and Wydatki also serve as the attachment
 * selectors in DocumentChanges.Find. The class is abstract and holds only constants, so it is used
 * only through its type name.
 */
namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    /// <summary>
    /// Constants are copied into calling code at compile time, so changing a value needs every
    /// assembly that uses it rebuilt; since each value equals its identifier, renaming an
    /// identifier alone leaves the XML name unchanged.
    /// </summary>
    public abstract class UnifiedBudgetConsts
    {
        /// <summary>
        /// Root, body and signature names match the XmlRoot and XmlElement names on
        /// PlanningDocument.
        /// </summary>
        public const string DokumentPlanistyczny = "DokumentPlanistyczny";
        public const string Dokument = "Dokument";
        public const string Podpisy = "Podpisy";
        public const string Naglowek = "Naglowek";
        public const string Jednostka = "Jednostka";
        public const string Wersja = "Wersja";
        /// <summary>
        /// ConstId and Id are attribute names on PositionChange; Wersja is the version attribute of
        /// the root.
        /// </summary>
        public const string ConstId = "ConstId";
        public const string Id = "Id";
        /// <summary>
        /// Nazwa through ID, and KodMelbeRel, match the element names of DocumentHeaderUnit.
        /// </summary>
        public const string Nazwa = "Nazwa";
        public const string Typ = "Typ";
        public const string Regon = "Regon";
        public const string WK = "WK";
        public const string PK = "PK";
        public const string GK = "GK";
        public const string GT = "GT";
        public const string PT = "PT";
        public const string ID = "ID";
        public const string KodMelbeRel = "KodMelbeRel";
        public const string Kategoria = "Kategoria";
        public const string RokBudzetowy = "RokBudzetowy";
        public const string Numer = "Numer";
        public const string DataWejscia = "DataWejscia";
        public const string DataPodjecia = "DataPodjecia";
        public const string OrganPodejmujacy = "OrganPodejmujacy";
        public const string OstRokLimituWydatkowWPF = "OstRokLimituWydatkowWPF";
        public const string OstRokPrognozyDluguWPF = "OstRokPrognozyDluguWPF";
        public const string PodstawaPrawnaProcNaprawczejWPF = "PodstawaPrawnaProcNaprawczejWPF";

        public const string Dotyczy = "Dotyczy";


        /// <summary>
        /// Print parameter names match the mappings on PrinterSettings, WpfPrinterSettings and
        /// WpfTaskPrinterSettings.
        /// </summary>
        public const string ParametryWydruku = "ParametryWydruku";
        public const string ParametryWPF = "ParametryWPF";
        public const string CzyDrukowac = "CzyDrukowac";
        public const string PokazZmiane = "PokazZmiane";

        public const string PokazPoprzednieWykonanie = "PokazPoprzednieWykonanie";
        public const string PokazPrzewidywaneWykonanie = "PokazPrzewidywaneWykonanie";
        public const string PokazEOP = "PokazEOP";

        public const string ParametryPrzedsiewzieciaWPF = "ParametryPrzedsiewzieciaWPF";
        public const string OstatniRok = "OstatniRok";
        public const string UkryjRezygnacje = "UkryjRezygnacje";
        public const string TylkoZmiany = "TylkoZmiany";


        public const string Zalaczniki = "Zalaczniki";
        /// <summary>
        /// Also the attachmentName values that Find accepts; its default is Dochody.
        /// </summary>
        public const string Dochody = "Dochody";
        public const string Wydatki = "Wydatki";
        /// <summary>
        /// Pozycja through P4, Rodzaj and the value names match the elements of
        /// DocumentChangeGroupedPosition and PositionChange.
        /// </summary>
        public const string Pozycja = "Pozycja";
        public const string Dzial = "Dzial";
        public const string Rozdzial = "Rozdzial";
        public const string Grupa = "Grupa";
        public const string Paragraf = "Paragraf";
        public const string P4 = "P4";
        public const string IDJednostki = "IDJednostki";
        public const string SymbolJednostki = "SymbolJednostki";
        public const string Rodzaj = "Rodzaj";
        public const string Wartosc = "Wartosc";
        public const string Wartosci = "Wartosci";
        public const string WartoscPrzed = "WartoscPrzed";
        public const string WartoscPo = "WartoscPo";
        /// <summary>
        /// Zmiana and DokumentZmieniajacy are the repeated item elements of PositionChanges and
        /// DocumentChanges.
        /// </summary>
        public const string Zmiana = "Zmiana";
        public const string Zmiany = "Zmiany";
        public const string DokumentyZmieniajace = "DokumentyZmieniajace";
        public const string DokumentZmieniajacy = "DokumentZmieniajacy";
        public const string NazwaZadania = "NazwaZadania";
        public const string SymbolZadania = "SymbolZadania";
        public const string CzescBudzetu = "CzescBudzetu";
        public const string Rozbicie = "Rozbicie";
        public const string Rok = "Rok";
        public const string Zrodlo = "Zrodlo";
        public const string Przychody = "Przychody";
        public const string Rozchody = "Rozchody";
        public const string Tekst = "Tekst";
        public const string RTF = "RTF";
        public const string Objasnienia = "Objasnienia";
        public const string WPI = "WPI";
        public const string PlanFinansowyDochodowNaZadaniaZlecone = "PlanFinansowyDochodowNaZadaniaZlecone";
        public const string PlanFinansowyWydatkowNaZadaniaZlecone = "PlanFinansowyWydatkowNaZadaniaZlecone";
        public const string WydatkiInwestycyjne = "WydatkiInwestycyjne";
        public const string WydatkiUnijne = "WydatkiUnijne";
        public const string PrognozaDlugu = "PrognozaDlugu";
        public const string WPF = "WPF";
        public const string CzescRegulacyjna = "CzescRegulacyjna";
        public const string PrzedsiewzieciaWPF = "PrzedsiewzieciaWPF";
        public const string PlanyFinansoweGospodarstwPomocniczych = "PlanyFinansoweGospodarstwPomocniczych";
        public const string PlanyFinansoweZakladowBudzetowych = "PlanyFinansoweZakladowBudzetowych";
        public const string PlanyFinansoweRachunkowDochodowWlasnych = "PlanyFinansoweRachunkowDochodowWlasnych";
        public const string PlanyFinansoweRachunkowDochodowOswiatowych = "PlanyFinansoweRachunkowDochodowOswiatowych";
        public const string PlanyFinansoweFunduszyCelowych = "PlanyFinansoweFunduszyCelowych";
        public const string Kod = "Kod";
        public const string RokOd = "RokOd";
        public const string RokDo = "RokDo";
        public const string Opis = "Opis";
        public const string Wyszczegolnienie = "Wyszczegolnienie";
        public const string Symbol = "Symbol";

        /// <summary>
        /// Custom numeric format: integer digits are grouped by threes with literal spaces, at
        /// least one integer digit and exactly two decimals are shown, and the decimal separator
        /// comes from the culture used for formatting.
        /// </summary>
        public const string CUSTOM_FORMAT = "### ### ### ##0.00";

        /// <summary>
        /// Uses non-breaking spaces between article numbers, units and their labels so they stay on
        /// one line when wrapped, and ends with a comma and a space so text appended to it follows
        /// directly.
        /// </summary>
        public const string LEGAL_BASIS_TEXT = "Na podstawie art.\u00A018\u00A0ust.\u00A02\u00A0pkt.\u00A04, pkt\u00A09\u00A0lit. „c” i" +
                                               "\u00A0lit. „d”, pkt\u00A010, art.\u00A051\u00A0ust.\u00A01\u00A0ustawy z" +
                                               "\u00A0dnia 8\u00A0marca 1990\u00A0r. o\u00A0samorządzie gminnym i\u00A0art." +
                                               "\u00A0212, 214, 222, 235, 236, 237, 264\u00A0ust.\u00A03\u00A0ustawy z" +
                                               "\u00A0dnia 27\u00A0sierpnia 2009\u00A0r. o\u00A0finansach publicznych, ";
    }
}
