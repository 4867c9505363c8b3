/*
 * Holds the element and attribute names of the document XML as string constants, so code that
 * reads the tree compares names through one spelling. Many values repeat under several constants,
 * so a value alone does not say which constant was meant, and changing one value leaves the others
 * on the old string. Because these are const, their values are copied into each assembly that uses
 * them at compile time, and changing one needs those assemblies rebuilt. XmlParser compares local
 * names against some of these constants and against equal literals such as "zalacznik",
 * "cytowanie" and "tabela".
 */
namespace Solmeren.XmlParser.Xml
{
    public static class XmlElementNames
    {
        /// <summary>
        /// Same value "id" as PRZYPIS_ID.
        /// </summary>
        public const string ID = "id";

        /// <summary>
        /// XmlParser reads it through Attribute and converts it with Convert.ToInt32, so its values
        /// must be integer strings; it is spelled with an underscore, unlike most hyphenated names
        /// here.
        /// </summary>
        public const string NR_AKAPITU = "akapit_nr";

        public const string AKAPIT = "akapit";
        /// <summary>
        /// Same value "nl" as F_NOWA_LINIA, so both constants match the same elements.
        /// </summary>
        public const string NOWA_LINIA = "nl";
        /// <summary>
        /// Same value "nazwa" as WYSPA_NAZWA and ZALACZNIK_BINARNY_NAZWA_PLIKU; which one applies
        /// depends on the element it is read from.
        /// </summary>
        public const string NAZWA = "nazwa";

        public const string SRODTYTUL = "srodtytul";

        /// <summary>
        /// wyspa
        /// </summary>
        public const string WYSPA = "wyspa";

        /// <summary>
        /// typ
        /// </summary>
        public const string WYSPA_TYP = "typ";

        /// <summary>
        /// nazwa_wyspy
        /// </summary>
        public const string WYSPA_NAZWA = "nazwa";

        public const string SOLMEREN_WYSPA_TYP_MATHML = "mathml";
        public const string SOLMEREN_WYSPA_TYP_DOCX = "docx";


        //akt
        public const string METRYKA = "metryka";
        public const string METRYKA_WIDOCZNA = "widoczny";
        public const string DATA_DOKUMENTU = "data";
        /// <summary>
        /// Same value "numer" as NR_JEDNOSTKI_NAZWA_DLUGA.
        /// </summary>
        public const string NR_DOKUMENTU = "numer";
        /// <summary>
        /// Value "tytul", shared with ZALACZNIK_TYTUL, ZALACZNIK_BINARNY_CZY_TYTUL and
        /// TYTUL_JEDN_WYZSZEGO_RZEDU.
        /// </summary>
        public const string PRZEDMIOT_REGULACJI = "tytul";
        /// <summary>
        /// "organ-wydajacy" is a prefix of ORGAN_WYDAJACY_MIANOWNIK's value, so StartsWith matching
        /// would catch both, while exact equality tells them apart.
        /// </summary>
        public const string ORGAN_WYDAJACY = "organ-wydajacy";
        public const string ORGAN_WYDAJACY_MIANOWNIK = "organ-wydajacy-m";
        public const string ORGAN_WYDAJACY_MIANOWNIK2 = "w-mianowniku";
        public const string ORGAN_WYDAJACY_GLOWNY = "glowny";

        public const string PODSTAWA_PRAWNA = "podstawa-prawna";
        public const string PODPISY = "podpisy";
        public const string PODPIS = "podpis";
        public const string PODPIS_IMIE = "imie";
        public const string PODPIS_NAZWISKO = "nazwisko";
        public const string PODPIS_FUNKCJA = "funkcja";
        public const string PODPISY_W_TABELI = "w-tabeli";


        /// <summary>
        /// ZALACZNIKI and ZALACZNIK differ by one letter; only ZALACZNIK's value takes part in
        /// XmlParser's numbering and root lookup.
        /// </summary>
        public const string ZALACZNIKI = "zalaczniki";
        public const string ZALACZNIK = "zalacznik";
        /// <summary>
        /// Underscore spelling; GetRootOfParagraphs stops climbing at this value as well as at
        /// ZALACZNIK's.
        /// </summary>
        public const string ZALACZNIK_BINARNY = "zalacznik_bin";

        /// <summary>
        /// czy do aktu - 1
        /// </summary>
        public const string ZALACZNIK_DO_AKTU = "do-aktu";

        /// <summary>
        /// tytul
        /// </summary>
        public const string ZALACZNIK_TYTUL = "tytul";

        /// <summary>
        /// rozmiar_papieru
        /// </summary>
        public const string ZALACZNIK_ROZMIAR_PAPIERU = "rozmiar-papieru";

        /// <summary>
        /// naglowek
        /// </summary>
        public const string ZALACZNIK_NAGLOWEK = "naglowek";



        /// <summary>
        /// tytul
        /// </summary>
        public const string ZALACZNIK_BINARNY_CZY_TYTUL = "tytul";

        /// <summary>
        /// nazwa
        /// </summary>
        public const string ZALACZNIK_BINARNY_NAZWA_PLIKU = "nazwa";


        public const string ZALACZNIK_BINARNY_HASH = "hash";


        /// <summary>
        /// typ
        /// </summary>
        public const string ZALACZNIK_BINARNY_SKROT = "typ";




        //przypisy
        public const string PRZYPISY_TRESC = "tresc-przypisow";
        /// <summary>
        /// PRZYPIS_TRESC and PRZYPISY_TRESC on the line above differ by one letter in both name and
        /// value.
        /// </summary>
        public const string PRZYPIS_TRESC = "tresc-przypisu";
        public const string PRZYPIS = "przypis";

        /// <summary>
        /// id
        /// </summary>
        public const string PRZYPIS_ID = "id";

        /// <summary>
        /// nr
        /// </summary>
        public const string PRZYPIS_NR = "nr";

        /// <summary>
        /// typ
        /// </summary>
        public const string PRZYPIS_TYP = "typ";

        /// <summary>
        /// ref
        /// </summary>
        public const string PRZYPIS_REF = "ref";

        /// <summary>
        /// bookmark-id
        /// </summary>
        public const string PRZYPIS_BOOKMARK = "bookmark-id";

        /// <summary>
        /// odsylacz
        /// </summary>
        public const string PRZYPIS_ODSYLACZ = "odsylacz";


        public const string UZASADNIENIE = "uzasadnienie";

        public const string SOLMEREN_UZASADNIENIE_W_DOKUMENCIE = "w-dokumencie";
        public const string SOLMEREN_DO_WIADOMOSCI = "do-wiadomosci";


        /// <summary>
        /// XmlParser matches this value as a literal when it strips quoted content from its copy
        /// before cross-paragraph numbering lookups, so a different value here would no longer
        /// match there.
        /// </summary>
        public const string CYTOWANIE = "cytowanie";

        public const string STRONY_POROZUMIENIA = "strony-porozumienia";
        public const string STRONA_POROZUMIENIA = "strona-porozumienia";

        /// <summary>
        /// Same value "nr" as PRZYPIS_NR.
        /// </summary>
        public const string NR_JEDNOSTKI = "nr";
        public const string NR_JEDNOSTKI_PRIM = "prim";
        public const string NR_JEDNOSTKI_NAZWA_DLUGA = "numer";
        /// <summary>
        /// Underscore spelling, unlike the hyphenated names around it.
        /// </summary>
        public const string JEDNOSTKA_WYZSZEGO_RZEDU_TYTUL_Z_NUMEREM = "z_numerem";



        /// <summary>
        /// With ARTYKUL, the names for which XmlParser compares the paragraph number of the first
        /// USTEP child with the parent's.
        /// </summary>
        public const string PARAGRAF = "paragraf";
        public const string ARTYKUL = "artykul";
        /// <summary>
        /// USTEP, PUNKT, LITERA and ZALACZNIK are the names whose numbering predecessor XmlParser
        /// takes only from preceding siblings.
        /// </summary>
        public const string USTEP = "ustep";
        public const string PUNKT = "punkt";
        public const string LITERA = "litera";
        /// <summary>
        /// TIRET and the unit names below are outside that sibling-only set, so if Utils treats
        /// them as numbering units their predecessor can come from an earlier paragraph.
        /// </summary>
        public const string TIRET = "tiret";
        public const string PODWOJNE_TIRET = "podwojne-tiret";
        public const string CZESC_WSPOLNA = "pauza";

        public const string WIELKA_LITERA = "wielka-litera";
        public const string CYFRA_RZYMSKA = "cyfra-rzymska";

        public const string CZESC = "czesc";


        public const string KSIEGA = "ksiega"; //ksiega_podtyt, etc
        /// <summary>
        /// TYTUL is "tyt", while TYTUL_JEDN_WYZSZEGO_RZEDU below is "tytul"; the two match
        /// different names.
        /// </summary>
        public const string TYTUL = "tyt";
        public const string DZIAL = "dzial"; //dzial_podtyt, etc
        public const string ROZDZIAL = "rozdzial"; //rozdzial_podtyt, etc
        public const string ODDZIAL = "oddzial"; //oddzial_podtyt, etc

        public const string TYTUL_JEDN_WYZSZEGO_RZEDU = "tytul";




        public const string PAR_SYMBOL_WYSRODKOWANY = "symbol-wysrodkowany";

        public const string F_WYTLUSZCZENIE = "wytluszczenie";
        public const string F_KURSYWA = "kursywa";
        public const string F_PODKRESLENIE = "podkreslenie";
        public const string F_NOWA_LINIA = "nl";
        public const string F_TAB = "tab";
        public const string SOLMEREN_F_TABS = "tabs";
        public const string SOLMEREN_F_TAB_POZYCJA = "pozycja";
        public const string F_PODZIAL_STRONY = "podzial-strony";
        public const string F_ORIENTACJA = "orientacja";
        public const string F_SKRESLENIE = "skreslenie";
        public const string F_INDEKS_DOLNY = "indeks-dolny";
        public const string F_INDEKS_GORNY = "indeks-gorny";

        public const string F_FRAGMENT = "fragment";                                                            //fragment
        /// <summary>
        /// Same value "wyrownanie" as TABELA_KOMORKA_WYROWN_POZIOM.
        /// </summary>
        public const string F_WYROWNANIE = "wyrownanie";                                                            //wyrownanie
        public const string F_WERSALIKI = "wszystkie-wersaliki";


        public const string SOLMEREN_FORMATOWANIE = "formatowanie";
        public const string SOLMEREN_SEKCJA = "sekcja";
        public const string SOLMEREN_ODSTEP_PRZED = "odstep-przed";
        public const string SOLMEREN_ODSTEP_PO = "odstep-po";
        public const string SOLMEREN_WCIECIE_PIERWSZA_LINIA = "wciecie-pierwsza-linia";
        public const string SOLMEREN_WCIECIE_Z_LEWEJ = "wciecie-z-lewej";
        public const string SOLMEREN_WCIECIE_Z_PRAWEJ = "wciecie-z-prawej";

        public const string SOLMEREN_INTERLINIA_TYP = "interlinia-typ";
        public const string SOLMEREN_INTERLINIA_TYP_WIELOKROTNE = "wielokrotne";
        public const string SOLMEREN_INTERLINIA_TYP_POLTORA = "poltora-wiersza";
        public const string SOLMEREN_INTERLINIA_TYP_PODWOJNE = "podwojne";
        public const string SOLMEREN_INTERLINIA_TYP_CO_NAJMNIEJ = "co-najmniej";
        public const string SOLMEREN_INTERLINIA_TYP_DOKLADNIE = "dokladnie";
        public const string SOLMEREN_INTERLINIA_WARTOSC = "interlinia-co";

        public const string SOLMEREN_MARGINES_LEWY = "margines-lewy";
        public const string SOLMEREN_MARGINES_PRAWY = "margines-prawy";
        public const string SOLMEREN_MARGINES_GORNY = "margines-gorny";
        public const string SOLMEREN_MARGINES_DOLNY = "margines-dolny";


        public const string LINK = "link";
        /// <summary>
        /// Value "typ", which WYSPA_TYP, PRZYPIS_TYP and ZALACZNIK_BINARNY_SKROT share.
        /// </summary>
        public const string LINK_TYP = "typ";
        public const string LINK_CEL = "cel";
        /// <summary>
        /// Same value as ZALACZNIK, so a comparison against either constant matches both.
        /// </summary>
        public const string LINK_ZALACZNIK = "zalacznik";

        /// <summary>
        /// Typ MIME zawartości wskazywanej przez łącze.
        /// </summary>
        public const string LINK_MIME = "mime";
        /// <summary>
        /// LINK_SZEROKOSC shares "szerokosc" with TABELA_KOMORKA_SZEROKOSC, and LINK_WYSOKOSC
        /// shares "wysokosc" with the table row constant.
        /// </summary>
        public const string LINK_SZEROKOSC = "szerokosc";
        public const string LINK_WYSOKOSC = "wysokosc";

        /// <summary>
        /// XmlParser's punctuation check compares a unit's first child with this value as a literal
        /// and skips the unit when it matches.
        /// </summary>
        public const string TABELA = "tabela";

        /// <summary>
        /// A different value from TABELA, so the punctuation skip does not apply to a first child
        /// with this name.
        /// </summary>
        public const string SOLMEREN_TABELA = "tabela-word";
        public const string SOLMEREN_TABELA_PODZIAL_KOLUMN = "kolumny-podzial";

        public const string SOLMEREN_TABELA_PODZIAL_KOLUMNA = "kolumna-szerokosc";

        public const string SOLMEREN_KOMORKA_SCAL_W_PIONIE_START = "scal-pionowo-start";
        public const string SOLMEREN_KOMORKA_SCALONA_W_PIONE = "scalona-pionowo";

        public const string SOLMEREN_KOMORKA_KIERUNEK_TEKSTU = "kierunek-tekstu";
        public const string SOLMEREN_KOMORKA_KIERUNEK_TEKSTU_DOL_GORA = "gora-dol";
        public const string SOLMEREN_KOMORKA_KIERUNEK_TEKSTU_GORA_DOL = "dol-gora";

        public const string SOLMEREN_TABELA_WIERSZ_WYSOKOSC = "wysokosc";             //atrybut wiersza
        public const string TABELA_ODLEGLOSC_AKAPITU = "odleglosc-akapitu";  //atrybut
        public const string TABELA_SZEROKOSC_KRAWEDZI = "szerokosc-krawedzi";    //atrybut
        public const string TABELA_OBRAMOWANIE = "obramowanie";                  //atrybut

        public const string TABELA_WIERSZ = "wiersz";
        public const string TABELA_KOMORKA = "komorka";
        public const string TABELA_KOMORKA_SZEROKOSC = "szerokosc";                //atrybut komórki
        public const string TABELA_KOMORKA_OBRAMOW_GORNE = "obramowanie-gorne";  //atrybut wiersza
        public const string TABELA_KOMORKA_OBRAMOW_DOLNE = "obramowanie-dolne";  //atrybut wiersza
        public const string TABELA_KOMORKA_OBRAMOW_LEWE = "obramowanie-lewe";    //atrybut wiersza
        public const string TABELA_KOMORKA_OBRAMOW_PRAWE = "obramowanie-prawe";  //atrybut wiersza
        public const string TABELA_KOMORKA_WYROWN_PION = "wyrownanie-w-pionie";  //atrybut wiersza
        public const string TABELA_KOMORKA_WYROWN_POZIOM = "wyrownanie";          //atrybut wiersza
        public const string TABELA_KOMORKA_ROZMIAR_CZCIONKI = "rozmiar-czcionki"; //atrybut wiersza
        public const string TABELA_KOMORKA_SCAL_POZIOM = "scal-poziomo";         //atrybut wiersza
        public const string TABELA_KOMORKA_SCAL_PION = "scal-pionowo";           //atrybut wiersza

        public const string SOLMEREN_SYMBOL = "symbol";
        public const string SOLMEREN_SYMBOL_CZCIONKA = "czcionka";
        public const string SOLMEREN_SYMBOL_ZNAK = "znak";
    }

}
