/*
 * Holds string constants named for XML elements and attributes, grouped by topic. The groups cover
 * paragraphs and islands, metadata, signatures, attachments, notes, the unit hierarchy, inline and
 * paragraph formatting, links, tables and symbols, with a closing region for letter documents.
 * Many values repeat across constants, among them "tytul", "nazwa", "typ", "id", "nr" and "numer",
 * so a string read back does not by itself show which constant produced it. The const fields are
 * compiled into the code that uses them, so callers in other assemblies keep an old value until
 * rebuilt. The EN_FLD lists at the end are static fields instead, initialized with the type and
 * read at run time.
 */
using System.Collections.Generic;

namespace LegislatorWord.DocTree.Logic
{
    public static class XmlElementNames
    {
        /// <summary>
        /// "id" is also the value of PRZYPIS_ID.
        /// </summary>
        public const string ID = "id";
        public const string NR_AKAPITU = "akapit_nr";
        public const string AKAPIT = "akapit";
        /// <summary>
        /// Same value "nl" as F_NOWA_LINIA.
        /// </summary>
        public const string NOWA_LINIA = "nl";

        /// <summary>
        /// "nazwa" is shared with WYSPA_NAZWA and ZALACZNIK_BINARNY_NAZWA_PLIKU.
        /// </summary>
        public const string NAZWA = "nazwa";

        public const string SRODTYTUL = "srodtytul";

        /// <summary>
        /// The two SOLMEREN_WYSPA_TYP_ constants sit in this group beside WYSPA_TYP, whose value
        /// "typ" is also held by PRZYPIS_TYP, LINK_TYP and ZALACZNIK_BINARNY_SKROT.
        /// </summary>
        public const string WYSPA = "wyspa";
        public const string WYSPA_TYP = "typ";
        public const string WYSPA_NAZWA = "nazwa";
        public const string SOLMEREN_WYSPA_TYP_MATHML = "mathml";
        public const string SOLMEREN_WYSPA_TYP_DOCX = "docx";

        /// <summary>
        /// ORGAN_WYDAJACY equals EN_ORGAN_WYD, PODSTAWA_PRAWNA equals EN_PODSTAWA_PRAWNA and
        /// DATA_DOKUMENTU equals EN_DATA, so the act and letter groups share these strings.
        /// </summary>
        public const string METRYKA = "metryka";
        public const string METRYKA_WIDOCZNA = "widoczny";
        public const string DATA_DOKUMENTU = "data";
        public const string NR_DOKUMENTU = "numer";
        /// <summary>
        /// PRZEDMIOT_REGULACJI is "tytul", the same string as PODPIS_TYTUL, ZALACZNIK_TYTUL,
        /// ZALACZNIK_BINARNY_CZY_TYTUL and TYTUL_JEDN_WYZSZEGO_RZEDU, while TYTUL itself is "tyt".
        /// </summary>
        public const string PRZEDMIOT_REGULACJI = "tytul";
        public const string ORGAN_WYDAJACY = "organ-wydajacy";
        /// <summary>
        /// The two MIANOWNIK constants hold unrelated strings, "organ-wydajacy-m" and
        /// "w-mianowniku".
        /// </summary>
        public const string ORGAN_WYDAJACY_MIANOWNIK = "organ-wydajacy-m";
        public const string ORGAN_WYDAJACY_MIANOWNIK2 = "w-mianowniku";
        public const string ORGAN_WYDAJACY_GLOWNY = "glowny";
        public const string PODSTAWA_PRAWNA = "podstawa-prawna";

        public const string PODPISY = "podpisy";
        public const string PODPIS = "podpis";
        /// <summary>
        /// PODPIS_IMIE and PODPIS_NAZWISKO equal EN_STRONA_IMIE and EN_STRONA_NAZWISKO.
        /// </summary>
        public const string PODPIS_IMIE = "imie";
        public const string PODPIS_NAZWISKO = "nazwisko";
        public const string PODPIS_FUNKCJA = "funkcja";
        public const string PODPIS_TYTUL = "tytul";
        public const string PODPISY_W_TABELI = "w-tabeli";

        public const string ZALACZNIKI = "zalaczniki";
        public const string ZALACZNIK = "zalacznik";
        /// <summary>
        /// ZALACZNIK_BINARNY joins its words with an underscore, "zalacznik_bin", where the other
        /// element names here use hyphens; LINK_ZALACZNIK repeats ZALACZNIK's "zalacznik".
        /// </summary>
        public const string ZALACZNIK_BINARNY = "zalacznik_bin";

        public const string ZALACZNIK_DO_AKTU = "do-aktu";
        public const string ZALACZNIK_TYTUL = "tytul";
        public const string ZALACZNIK_ROZMIAR_PAPIERU = "rozmiar-papieru";
        public const string ZALACZNIK_NAGLOWEK = "naglowek";

        /// <summary>
        /// These attribute values reuse common strings: "tytul" for CZY_TYTUL, "nazwa" for
        /// NAZWA_PLIKU and "typ" for SKROT.
        /// </summary>
        public const string ZALACZNIK_BINARNY_CZY_TYTUL = "tytul";
        public const string ZALACZNIK_BINARNY_NAZWA_PLIKU = "nazwa";
        public const string ZALACZNIK_BINARNY_HASH = "hash";
        public const string ZALACZNIK_BINARNY_SKROT = "typ";

        /// <summary>
        /// PRZYPISY_TRESC and PRZYPIS_TRESC differ only by "przypisow" against "przypisu";
        /// PRZYPIS_NR is "nr", the same as NR_JEDNOSTKI.
        /// </summary>
        public const string PRZYPISY_TRESC = "tresc-przypisow";
        public const string PRZYPIS_TRESC = "tresc-przypisu";
        public const string PRZYPIS = "przypis";
        public const string PRZYPIS_ID = "id";
        public const string PRZYPIS_NR = "nr";
        public const string PRZYPIS_TYP = "typ";
        public const string PRZYPIS_REF = "ref";
        public const string PRZYPIS_BOOKMARK = "bookmark-id";
        public const string PRZYPIS_ODSYLACZ = "odsylacz";

        /// <summary>
        /// UZASADNIENIE equals EN_UZASADNIENIE.
        /// </summary>
        public const string UZASADNIENIE = "uzasadnienie";
        public const string SOLMEREN_UZASADNIENIE_W_DOKUMENCIE = "w-dokumencie";
        public const string SOLMEREN_DO_WIADOMOSCI = "do-wiadomosci";

        public const string CYTOWANIE = "cytowanie";

        /// <summary>
        /// The two values differ only by the final letters, "strony" against "strona".
        /// </summary>
        public const string STRONY_POROZUMIENIA = "strony-porozumienia";
        public const string STRONA_POROZUMIENIA = "strona-porozumienia";

        //jednostka
        public const string NR_JEDNOSTKI = "nr";
        /// <summary>
        /// NR_JEDNOSTKI_NAZWA_DLUGA is "numer", the same as NR_DOKUMENTU and EN_STRONA_ADRES_NUMER.
        /// </summary>
        public const string NR_JEDNOSTKI_PRIM = "prim";
        public const string NR_JEDNOSTKI_NAZWA_DLUGA = "numer";
        public const string JEDNOSTKA_WYZSZEGO_RZEDU_TYTUL_Z_NUMEREM = "z_numerem";

        public const string PARAGRAF = "paragraf";
        public const string ARTYKUL = "artykul";
        public const string TYTUL_JEDNOSTKI_REDAKCYJNEJ = "tytul-jednostki-redakcyjnej";

        public const string USTEP = "ustep";
        public const string PUNKT = "punkt";
        public const string LITERA = "litera";
        public const string TIRET = "tiret";
        public const string CZESC_WSPOLNA = "pauza";

        public const string WIELKA_LITERA = "wielka-litera";
        public const string CYFRA_RZYMSKA = "cyfra-rzymska";

        /// <summary>
        /// TYTUL is shortened to "tyt", which keeps it apart from the several constants valued
        /// "tytul".
        /// </summary>
        public const string CZESC = "czesc";
        public const string KSIEGA = "ksiega";
        public const string TYTUL = "tyt";
        public const string DZIAL = "dzial";
        public const string ROZDZIAL = "rozdzial";
        public const string ODDZIAL = "oddzial";

        public const string TYTUL_JEDN_WYZSZEGO_RZEDU = "tytul";

        //text
        public const string PAR_SYMBOL_WYSRODKOWANY = "symbol-wysrodkowany";

        /// <summary>
        /// F_TAB "tab" and SOLMEREN_F_TABS "tabs" differ only by the final s.
        /// </summary>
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
        public const string F_FRAGMENT = "fragment";

        //format tekstu
        public const string F_WYROWNANIE = "wyrownanie";
        /// <summary>
        /// F_WYROWNANIE above shares "wyrownanie" with TABELA_KOMORKA_WYROWN_POZIOM.
        /// </summary>
        public const string F_WERSALIKI = "wszystkie-wersaliki";
        public const string SOLMEREN_FORMATOWANIE = "formatowanie";
        public const string SOLMEREN_SEKCJA = "sekcja";

        //format akapitu
        public const string SOLMEREN_ODSTEP_PRZED = "odstep-przed";
        /// <summary>
        /// Spacing and indent names are hyphen-joined and are not shared with any other constant
        /// here.
        /// </summary>
        public const string SOLMEREN_ODSTEP_PO = "odstep-po";
        public const string SOLMEREN_WCIECIE_PIERWSZA_LINIA = "wciecie-pierwsza-linia";
        public const string SOLMEREN_WCIECIE_Z_LEWEJ = "wciecie-z-lewej";
        public const string SOLMEREN_WCIECIE_Z_PRAWEJ = "wciecie-z-prawej";

        public const string SOLMEREN_INTERLINIA_TYP = "interlinia-typ";
        /// <summary>
        /// Possible values of SOLMEREN_INTERLINIA_TYP. SOLMEREN_INTERLINIA_WARTOSC holds the number
        /// that goes with the chosen type.
        /// </summary>
        public const string SOLMEREN_INTERLINIA_TYP_WIELOKROTNE = "wielokrotne";
        public const string SOLMEREN_INTERLINIA_TYP_POLTORA = "poltora-wiersza";
        public const string SOLMEREN_INTERLINIA_TYP_PODWOJNE = "podwojne";
        public const string SOLMEREN_INTERLINIA_TYP_CO_NAJMNIEJ = "co-najmniej";
        public const string SOLMEREN_INTERLINIA_TYP_DOKLADNIE = "dokladnie";
        /// <summary>
        /// SOLMEREN_INTERLINIA_WARTOSC holds "interlinia-co", so its value does not echo its name.
        /// </summary>
        public const string SOLMEREN_INTERLINIA_WARTOSC = "interlinia-co";

        /// <summary>
        /// The four margin names follow the same "margines-" pattern.
        /// </summary>
        public const string SOLMEREN_MARGINES_LEWY = "margines-lewy";
        public const string SOLMEREN_MARGINES_PRAWY = "margines-prawy";
        public const string SOLMEREN_MARGINES_GORNY = "margines-gorny";
        public const string SOLMEREN_MARGINES_DOLNY = "margines-dolny";

        //link
        public const string LINK = "link";
        /// <summary>
        /// LINK_WYSOKOSC equals SOLMEREN_TABELA_WIERSZ_WYSOKOSC ("wysokosc"), and LINK_SZEROKOSC
        /// equals TABELA_KOMORKA_SZEROKOSC ("szerokosc").
        /// </summary>
        public const string LINK_TYP = "typ";
        public const string LINK_CEL = "cel";
        public const string LINK_ZALACZNIK = "zalacznik";
        public const string LINK_MIME = "mime";
        public const string LINK_SZEROKOSC = "szerokosc";
        public const string LINK_WYSOKOSC = "wysokosc";

        //tabela
        public const string TABELA = "tabela";
        /// <summary>
        /// SOLMEREN_TABELA "tabela-word" is a separate name from TABELA "tabela".
        /// </summary>
        public const string SOLMEREN_TABELA = "tabela-word";

        public const string SOLMEREN_TABELA_PODZIAL_KOLUMN = "kolumny-podzial";
        public const string SOLMEREN_TABELA_PODZIAL_KOLUMNA = "kolumna-szerokosc";

        /// <summary>
        /// These differ from TABELA_KOMORKA_SCAL_PION "scal-pionowo": "scal-pionowo-start" and
        /// "scalona-pionowo" are separate strings.
        /// </summary>
        public const string SOLMEREN_KOMORKA_SCAL_W_PIONIE_START = "scal-pionowo-start";
        public const string SOLMEREN_KOMORKA_SCALONA_W_PIONE = "scalona-pionowo";
        public const string SOLMEREN_KOMORKA_KIERUNEK_TEKSTU = "kierunek-tekstu";
        public const string SOLMEREN_KOMORKA_KIERUNEK_TEKSTU_DOL_GORA = "gora-dol";
        public const string SOLMEREN_KOMORKA_KIERUNEK_TEKSTU_GORA_DOL = "dol-gora";
        public const string SOLMEREN_TABELA_WIERSZ_WYSOKOSC = "wysokosc";
        /// <summary>
        /// SOLMEREN_TABELA_WIERSZ_WYSOKOSC_TYP adds "-typ" to the row height name.
        /// </summary>
        public const string SOLMEREN_TABELA_WIERSZ_WYSOKOSC_TYP = "wysokosc-typ";

        public const string TABELA_ODLEGLOSC_AKAPITU = "odleglosc-akapitu";
        public const string TABELA_SZEROKOSC_KRAWEDZI = "szerokosc-krawedzi";
        public const string TABELA_OBRAMOWANIE = "obramowanie";
        public const string TABELA_WIERSZ = "wiersz";
        public const string TABELA_KOMORKA = "komorka";
        public const string TABELA_KOMORKA_SZEROKOSC = "szerokosc";
        public const string TABELA_KOMORKA_OBRAMOW_GORNE = "obramowanie-gorne";
        public const string TABELA_KOMORKA_OBRAMOW_DOLNE = "obramowanie-dolne";
        public const string TABELA_KOMORKA_OBRAMOW_LEWE = "obramowanie-lewe";
        public const string TABELA_KOMORKA_OBRAMOW_PRAWE = "obramowanie-prawe";
        public const string TABELA_KOMORKA_WYROWN_PION = "wyrownanie-w-pionie";
        public const string TABELA_KOMORKA_WYROWN_POZIOM = "wyrownanie";
        public const string TABELA_KOMORKA_ROZMIAR_CZCIONKI = "rozmiar-czcionki";
        public const string TABELA_KOMORKA_SCAL_POZIOM = "scal-poziomo";
        public const string TABELA_KOMORKA_SCAL_PION = "scal-pionowo";

        //symbol
        public const string SOLMEREN_SYMBOL = "symbol";
        /// <summary>
        /// SOLMEREN_SYMBOL "symbol" is a separate string from PAR_SYMBOL_WYSRODKOWANY
        /// "symbol-wysrodkowany".
        /// </summary>
        public const string SOLMEREN_SYMBOL_CZCIONKA = "czcionka";
        public const string SOLMEREN_SYMBOL_ZNAK = "znak";

        #region Nazwy atrybutów i elementów Pism

        /// <summary>
        /// The EN_ element names in this region join words with hyphens.
        /// </summary>
        public const string EN_DOKUMENT = "dokument";

        public const string EN_METADANE = "metadane";
        public const string EN_TRESC_DOKUMENTU = "tresc-dokumentu";
        public const string EN_GRAFIKA = "grafika";
        public const string EN_ORGAN_WYD = "organ-wydajacy";
        public const string EN_ZNAK_SPRAWY = "znak-sprawy";
        public const string EN_MIEJSCOWOSC = "miejscowosc";
        /// <summary>
        /// EN_MIEJSCOWOSC equals EN_STRONA_ADRES_MIEJSCOWOSC.
        /// </summary>
        public const string EN_DATA = "data";

        public const string EN_STRONY = "strony";
        public const string EN_STRONA = "strona";
        public const string EN_STRONA_IMIE = "imie";
        public const string EN_STRONA_NAZWISKO = "nazwisko";
        public const string EN_STRONA_STANOWISKO = "stanowisko";
        public const string EN_STRONA_ADRES = "adres";
        /// <summary>
        /// The address part names are single words except the shared "numer", which also appears as
        /// NR_DOKUMENTU.
        /// </summary>
        public const string EN_STRONA_ADRES_ULICA = "ulica";
        public const string EN_STRONA_ADRES_NUMER = "numer";
        public const string EN_STRONA_ADRES_KOD = "kod";
        public const string EN_STRONA_ADRES_MIEJSCOWOSC = "miejscowosc";

        public const string EN_TYP_DOKUMENTU = "typ-dokumentu";
        public const string EN_DOTYCZY = "dotyczy";
        public const string EN_DOTYCZY_ZNAK_NUMER = "dotyczy-znak-numer";
        public const string EN_DOTYCZY_DATA = "dotyczy-data";
        public const string EN_DOTYCZY_ORGAN_WYD = "dotyczy-organ-wydajacy";
        public const string EN_DOTYCZY_PRZEDM_REG = "dotyczy-przedmiot-regulacji";

        public const string EN_PODSTAWA_PRAWNA = "podstawa-prawna";

        public const string EN_ROZSTRZYGNIECIE = "rozstrzygniecie";
        public const string EN_UZASADNIENIE = "uzasadnienie";
        public const string EN_ODWOLANIE = "odwolanie";
        public const string EN_POUCZENIE = "pouczenie";

        /// <summary>
        /// Each EN_FLD_ list holds one underscore-joined string. Some match the EN_ value with
        /// hyphens replaced, e.g. "znak_sprawy" for EN_ZNAK_SPRAWY's "znak-sprawy", while
        /// EN_FLD_DATA holds "data_dokumentu" where EN_DATA is "data".
        /// </summary>
        public static List<string> EN_FLD_GRAFIKA = new List<string>(new string[] { "grafika" });
        public static List<string> EN_FLD_ORGAN_WYD = new List<string>(new string[] { "organ_wydajacy" });
        public static List<string> EN_FLD_ZNAK_SPRAWY = new List<string>(new string[] { "znak_sprawy" });
        public static List<string> EN_FLD_MIEJSCOWOSC = new List<string>(new string[] { "miejscowosc" });
        public static List<string> EN_FLD_DATA = new List<string>(new string[] { "data_dokumentu" });

        /// <summary>
        /// The party field names carry a "strona_" prefix, so "strona_imie" pairs with
        /// EN_STRONA_IMIE's plain "imie".
        /// </summary>
        public static List<string> EN_FLD_STRONA_IMIE = new List<string>(new string[] { "strona_imie" });
        public static List<string> EN_FLD_STRONA_NAZWISKO = new List<string>(new string[] { "strona_nazwisko" });
        public static List<string> EN_FLD_STRONA_STANOWISKO = new List<string>(new string[] { "strona_stanowisko" });
        public static List<string> EN_FLD_STRONA_ADRES_ULICA = new List<string>(new string[] { "strona_adres_ulica" });
        public static List<string> EN_FLD_STRONA_ADRES_NUMER = new List<string>(new string[] { "strona_adres_numer" });
        public static List<string> EN_FLD_STRONA_ADRES_KOD = new List<string>(new string[] { "strona_adres_kod" });
        public static List<string> EN_FLD_STRONA_ADRES_MIEJSCOWOSC = new List<string>(new string[] { "strona_adres_miejscowosc" });

        public static List<string> EN_FLD_TYP_DOKUMENTU = new List<string>(new string[] { "typ_dokumentu" });
        /// <summary>
        /// "dotyczy_znak_sprawy" differs from EN_DOTYCZY_ZNAK_NUMER's "dotyczy-znak-numer" in its
        /// last word, not only in the separator.
        /// </summary>
        public static List<string> EN_FLD_DOTYCZY_ZNAK_NUMER = new List<string>(new string[] { "dotyczy_znak_sprawy" });
        public static List<string> EN_FLD_DOTYCZY_DATA = new List<string>(new string[] { "dotyczy_data" });
        public static List<string> EN_FLD_DOTYCZY_ORGAN_WYD = new List<string>(new string[] { "dotyczy_organ_wydajacy" });
        public static List<string> EN_FLD_DOTYCZY_PRZEDM_REG = new List<string>(new string[] { "dotyczy_przedmiot_regulacji" });

        public static List<string> EN_FLD_PODSTAWA_PRAWNA = new List<string>(new string[] { "podstawa_prawna" });

        /// <summary>
        /// These four hold single words, so each equals the matching EN_ element name exactly.
        /// </summary>
        public static List<string> EN_FLD_ROZSTRZYGNIECIE = new List<string>(new string[] { "rozstrzygniecie" });
        public static List<string> EN_FLD_UZASADNIENIE = new List<string>(new string[] { "uzasadnienie" });
        public static List<string> EN_FLD_ODWOLANIE = new List<string>(new string[] { "odwolanie" });
        public static List<string> EN_FLD_POUCZENIE = new List<string>(new string[] { "pouczenie" });

        #endregion
    }
}
