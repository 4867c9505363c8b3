/*
 * Holds the fixed names of XML elements as public string constants, plus a few bracketed text
 * markers, so other code can build or match elements without repeating literals. The class has no
 * state or behaviour, only values. Because each member is const, its value is copied into every
 * compiled caller, so changing one requires rebuilding those callers as well.
 */
namespace GALRIZO.BestiaPlugin.Service.LegalActXml
{
    /// <summary>
    /// Static, so it cannot be instantiated. XML name matching is case-sensitive, so each value
    /// must match the document's spelling exactly, including case, hyphens and diacritics.
    /// </summary>
    public static class XElementName
    {
        public const string NL = "nl";
        public const string TAB = "tab";
        public const string SPACE = "space";
        /// <summary>
        /// PAGEBREAK is an element name. The three PAGEBREAKTEXT values below contain spaces and
        /// brackets, which XML names cannot have, so they can only be text content.
        /// </summary>
        public const string PAGEBREAK = "podzial-strony";
        public const string PAGEBREAKTEXT = "[Podział strony]";
        /// <summary>
        /// The portrait and landscape markers start with the same bracketed prefix as PAGEBREAKTEXT
        /// but are separate literals, so a check against PAGEBREAKTEXT by exact equality will not
        /// match either of them.
        /// </summary>
        public const string PAGEBREAKTEXT_PORTRAIT = "[Podział strony (Orientacja pionowa)]";
        public const string PAGEBREAKTEXT_LANDSCAPE = "[Podział strony (Orientacja pozioma)]";
        public const string DODAJ = "dodaj";
        public const string ZASTAP = "zastap";
        public const string UCHYL = "uchyl";
        public const string ELEMENT = "element";
        public const string PO_ELEMENCIE = "po-elemencie";
        public const string DO_ELEMENTU = "do-elementu";
        public const string ELEMENTEM = "elementem";
        public const string ORGAN_WYDAJACY = "organ-wydajacy";
        /// <summary>
        /// This is the same word as ORGAN_WYDAJACY spelled with a diacritic, so code that has to
        /// accept both spellings must test against both constants.
        /// </summary>
        public const string ORGAN_WYDAJACY_PL = "organ-wydający";

        public const string METRYCZKA = "metryczka";
        public const string METRYKA = "metryka";

        public const string LISTA_AKTOW_ZMIENIAJACYCH = "lista-aktow-zmieniajacych";
        public const string AKT_ZMIENIAJACY = "akt-zmieniajacy";

        public const string PRZYPIS_NOWELIZACYJNY = "przypis-nowelizacyjny";
        public const string TRESC_PRZYPISOW_NOWELIZACYJNYCH = "tresc-przypisow-nowelizacyjnych";
        public const string TRESC_PRZYPISU = "tresc-przypisu";

        public const string USTEP = "ustep";
        public const string WYTLUSZCZENIE = "wytluszczenie";
        public const string KURSYWA = "kursywa";
        public const string PODKRESLENIE = "podkreslenie";
        public const string INDEKS_GORNY = "indeks-gorny";
        public const string INDEKS_DOLNY = "indeks-dolny";
        public const string TABELA = "tabela";
        public const string TABELA_WORD = "tabela-word";
        public const string PRZYPIS = "przypis";
        public const string UZASADNIENIE = "uzasadnienie";
        public const string CYTOWANIE = "cytowanie";
        public const string LITERA = "litera";
        public const string PUNKT = "punkt";
        public const string WIELKA_LITERA = "wielka-litera";
        public const string CYFRA_RZYMSKA = "cyfra-rzymska";
        public const string TYTUL = "tytul";
        public const string ROZDZIAL = "rozdzial";
        public const string WIERSZ = "wiersz";
        public const string KOLUMNY_PODZIAL = "kolumny-podzial";
        public const string KOLUMNA_SZEROKOSC ="kolumna-szerokosc";
        public const string NAGLOWEK_TABELI = "naglowek-tabeli";
        public const string STOPKA_TABELI = "stopka-tabeli";
        public const string KOMORKA = "komorka";
        public const string KOMENTARZ = "komentarz";

        public const string CZESC = "czesc";
        public const string KSIEGA = "ksiega";
        public const string TIRET = "tiret";
        public const string SZEROKOSC = "szerokosc";
        public const string PAUZA = "pauza";
        public const string ARTYKUL = "artykul";
        public const string ZALACZNIK = "zalacznik";

        /// <summary>
        /// ZALACZNIK_L differs from ZALACZNIK only by its capital first letter, and ZALACZNIK_PL
        /// also adds diacritics, so under case-sensitive comparison all three are distinct names.
        /// </summary>
        public const string ZALACZNIK_L = "Zalacznik";
        public const string ZALACZNIK_PL = "Załącznik";
        /// <summary>
        /// These two differ only by an underscore versus a hyphen, so each spelling is kept as its
        /// own constant and must be checked separately.
        /// </summary>
        public const string ZALACZNIK_BIN = "zalacznik_bin";
        public const string ZALACZNIK_BIN2 = "zalacznik-bin";
        public const string ZALACZNIK_OPISOWY = "zalacznik-opisowy";
        public const string OBRAZ = "obraz";

        /// <summary>
        /// TYT and TYTUL hold different values, so an equality test on one never matches the other.
        /// </summary>
        public const string TYT = "tyt";
        public const string TRESC_PRZYPISOW = "tresc-przypisow";
        public const string ZALACZNIKI = "zalaczniki";
        public const string DZIAL = "dzial";
        public const string ODDZIAL = "oddzial";
        public const string PREAMBULA = "preambula";
        public const string AKAPIT = "akapit";
        public const string PARAGRAF = "paragraf";
        public const string LINK = "link";
        public const string ISAP_LINK = "isap-link";
        public const string SRODTYTUL = "srodtytul";
        public const string PRZYPIS_ORGANU_WYDAJACEGO="przypis-organu-wydajacego";

        public const string PODWYLICZENIE = "podwyliczenie";
        public const string CYTUJ = "cytuj";
        public const string DO_AKTU = "do-aktu";

        /// <summary>
        /// The WYROK_ prefix appears only in these constant names; the values themselves are plain
        /// single words with no prefix, like the other names here.
        /// </summary>
        public const string WYROK_SKLAD = "sklad";
        public const string WYROK_SKLAD_WSTEP = "wstep";
        public const string WYROK_SKLAD_OSOBA = "osoba";

        public const string FRAGMENT = "fragment";
        public const string BLOK = "blok";

        public const string PODPIS = "podpis";
        public const string KONTRASYGNATA = "kontrasygnata";
        public const string W_POROZUMIENIU = "w-porozumieniu";
        public const string ORGAN_POSWIADCZAJACY = "organ-poswiadczajacy";
        public const string ZGODNOSC_Z_ORYGINALEM = "zgodnosc-z-oryginalem";
        public const string PODPISY = "podpisy";

        public const string LISTA = "lista";
        public const string WYSPA = "wyspa";

        public const string PODSTAWA_PRAWNA = "podstawa-prawna";
        public const string NAZWA = "nazwa";
        public const string NAZWA_ZALACZNIKA = "nazwa-zalacznika";
        public const string POKAZ_STANDARDOWA_NAZWE = "pokaz-standardowa-nazwe";
        public const string FUNKCJA = "funkcja";
        public const string ZAKONCZENIE_NOWELIZACJI_AKTU = "zakonczenie-nowelizacji-aktu";
        public const string TEKST_USUNIETY = "tekst-usuniety";
        public const string TEKST_DODANY = "tekst-dodany";
    }
}
