/*
 * String constants for the element names, attribute names and fixed attribute values of the XML
 * documents, kept in one static class so every use spells a name the same way. Element names come
 * first, then XMLNS and the _ATTR attribute names, and the remaining blocks hold further tokens.
 * The fields are const, so C# copies each value into every assembly that reads it at compile time.
 * A changed value therefore takes effect in another assembly only after that assembly is rebuilt.
 */
namespace CommonShared.Consts
{
    /// <summary>
    /// Declared static so it cannot be instantiated; it holds no state, only compile-time
    /// constants, so there is no initialization order to respect.
    /// </summary>
    public static class XmlElementsConsts
    {
        /// <summary>
        /// XML names are case-sensitive, so these values must match the documents character for
        /// character: "wyspa" and "Wyspa" would be different elements. Most use lower case with
        /// hyphens between words.
        /// </summary>
        public const string WYSPA = "wyspa";
        public const string FAKTYCZNE_ZMIANY = "faktyczne-zmiany";
        public const string TABELA_WORD = "tabela-word";
        public const string FRAGMENT = "fragment";
        public const string PRZYPIS = "przypis";
        public const string LINK = "link";
        public const string TRESC_PRZYPISOW = "tresc-przypisow";
        public const string TRESC_PRZYPISU = "tresc-przypisu";
        public const string CYTOWANIE = "cytowanie";
        public const string AKAPIT = "akapit";
        public const string INDEKS_GORNY = "indeks-gorny";
        public const string INDEKS_DOLNY = "indeks-dolny";
        public const string WERSJA_AKTU = "wersja-aktu";
        public const string ARTYKUL = "artykul";
        public const string PARAGRAF = "paragraf";
        public const string TEMP_CHANGING_ACT_INFO = "temp-changing-act-info";
        public const string LITERA = "litera";
        public const string PODKRESLENIE = "podkreslenie";
        public const string WYTLUSZCZENIE = "wytluszczenie";
        public const string KURSYWA = "kursywa";
        public const string ZMIANA = "zmiana";
        public const string PODSTAWA_PRAWNA = "podstawa-prawna";
        public const string USTEP = "ustep";
        public const string PUNKT = "punkt";
        public const string TIRET = "tiret";
        /// <summary>
        /// The constant name drops the last word of its value: the element is
        /// "czesc-wspolna-wyliczenia", not "czesc-wspolna". It is unrelated to CZESC, whose value
        /// is just "czesc".
        /// </summary>
        public const string CZESC_WSPOLNA = "czesc-wspolna-wyliczenia";
        public const string METRYKA = "metryka";
        /// <summary>
        /// Differs from METRYKA by two letters; the two are separate element names and neither
        /// matches the other.
        /// </summary>
        public const string METRYCZKA = "metryczka";
        public const string ORGAN_WYDAJACY = "organ-wydajacy";
        /// <summary>
        /// One of six tiret element names: TIRET, this one, and POTROJNE_TIRET through
        /// POSZOSTNE_TIRET. Each is a separate fixed string, not built from a count, so another
        /// level would need its own constant.
        /// </summary>
        public const string PODWOJNE_TIRET = "podwojne-tiret";
        public const string NBSP = "nbsp";
        public const string PODPISY = "podpisy";
        public const string PODPIS = "podpis";
        public const string NL = "nl";
        public const string PODZIAL_STRONY = "podzial-strony";
        public const string WSZYSTKIE_WERSALIKI = "wszystkie-wersaliki";
        public const string ZALACZNIKI = "zalaczniki";
        public const string ZALACZNIK = "zalacznik";
        public const string SKRESLENIE = "skreslenie";
        public const string SEKCJE = "sekcje";
        public const string SEKCJA = "sekcja";
        public const string PIERWSZY_NAGLOWEK = "pierwszy-naglowek";
        public const string INNY_NAGLOWEK = "inny-naglowek";
        public const string PIERWSZA_STOPKA = "pierwsza-stopka";
        public const string INNA_STOPKA = "inna-stopka";
        /// <summary>
        /// The only element name here joined with an underscore instead of a hyphen, so code that
        /// builds or checks names assuming hyphens will not produce or accept "zalacznik_bin".
        /// </summary>
        public const string ZALACZNIK_BIN = "zalacznik_bin";
        public const string TYTUL = "tytul";
        public const string TRESC_DOKUMENTU = "tresc-dokumentu";
        public const string DO_AKTU = "do-aktu";
        /// <summary>
        /// Holds "project" with a c; PROJEKT further down holds "projekt" with a k, and the two
        /// strings never compare equal.
        /// </summary>
        public const string PROJECT = "project";
        public const string PROJECT_METRYKA = "project-metryka";
        public const string FUNKCJA = "funkcja";
        public const string UZASADNIENIE = "uzasadnienie";
        public const string TABELA = "tabela";
        public const string KOLUMNY_PODZIAL = "kolumny-podzial";
        public const string KOLUMNA_SZEROKOSC = "kolumna-szerokosc";
        public const string WIERSZ = "wiersz";
        public const string KOMORKA = "komorka";
        public const string PAUZA = "pauza";
        public const string FORMATOWANIE = "formatowanie";
        public const string KSIEGA = "ksiega";
        public const string ODDZIAL = "oddzial";
        public const string ROZDZIAL = "rozdzial";
        public const string DZIAL = "dzial";
        public const string CZESC = "czesc";
        /// <summary>
        /// TYT is "tyt", a different element from TYTUL ("tytul"); a prefix test with "tyt" would
        /// match both.
        /// </summary>
        public const string TYT = "tyt";
        public const string PREAMBULA = "preambula";
        public const string FORMULA_NOWELIZACYJNA = "formula-nowelizacyjna";
        public const string SRODTYTUL = "srodtytul";
        public const string WIELKA_LITERA = "wielka-litera";
        public const string CYFRA_RZYMSKA = "cyfra-rzymska";
        public const string PRZEPIS_ZMIENIAJACY = "przepis-zmieniajacy";
        public const string METRYKA_AKT_ZMIENIONY = "metryka-akt-zmieniony";
        public const string METRYKA_AKT_ZMIENIAJACY = "metryka-akt-zmieniajacy";
        public const string ZMIANY = "zmiany";
        public const string NOWE_BRZMIENIE = "nowe-brzmienie";
        public const string DO_ZAMIANY = "do-zamiany";
        public const string TRESC_DO_ZAMIANY = "tresc-do-zamiany";
        public const string POTROJNE_TIRET = "potrojne-tiret";
        public const string POCZWORNE_TIRET = "poczworne-tiret";
        public const string POPIATNE_TIRET = "popiatne-tiret";
        public const string POSZOSTNE_TIRET = "poszostne-tiret";

        /// <summary>
        /// The name XML reserves for a default namespace declaration, not an element of the
        /// document format.
        /// </summary>
        public const string XMLNS = "xmlns";

        /// <summary>
        /// Attribute names start here, and every constant from here through INTERLINIA_CO_ATTR ends
        /// in _ATTR. An attribute name may equal an element name above, which XML allows because
        /// elements and attributes are looked up separately.
        /// </summary>
        public const string PARENT_ID_ATTR = "parent-id";
        public const string ID_ATTR = "id";
        public const string CHANGE_ID_ATTR = "change-id";
        public const string AMENDMENT_ID_ATTR = "amendment-id";
        public const string STATUS_ATTR = "status";
        public const string DATA_OD_ATTR = "data-od";
        public const string DATA_DO_ATTR = "data-do";
        public const string PELNE_OZNACZENIE_ATTR = "pelne-oznaczenie";
        public const string OBOWIAZUJE_DO_ATTR = "obowiazuje-do";
        public const string OBOWIAZUJE_OD_ATTR = "obowiazuje-od";
        public const string REGULA_OBOWIAZUJE_OD_ATTR = "regula-obowiazuje-od";
        /// <summary>
        /// Unlike every other name in this class, the value ends with a hyphen, so it is the string
        /// "parent-date-to-" and will not equal "parent-date-to".
        /// </summary>
        public const string PARENT_DATE_TO_ATTR = "parent-date-to-";
        public const string ID_POPRZEDNI_ATTR = "id-poprzedni";
        public const string ID_NASTEPNY_ATTR = "id-nastepny";
        public const string DATA_OD_ZMIANY_ATTR = "data-od-zmiany";
        public const string DATA_DO_ZMIANY_ATTR = "data-do-zmiany";
        public const string REF_ATTR = "ref";
        public const string CHANGING_ACT_ID_ATTR = "changing-act-id";
        public const string AUTOR_ATTR = "autor";
        public const string WIDOCZNY_ATTR = "widoczny";
        public const string NR_ATTR = "nr";
        public const string TYP_ATTR = "typ";
        public const string ADRES_ATTR = "adres";
        public const string ROK_ATTR = "rok";
        public const string NUMER_ATTR = "numer";
        public const string POZYCJA_ATTR = "pozycja";
        public const string WYDAWNICTWO_ATTR = "wydawnictwo";
        public const string DO_SPRAWDZENIA_ATTR = "do-sprawdzenia";
        public const string WIELOKROTNY_ATTR = "wielokrotny";
        /// <summary>
        /// Same string as the element WYTLUSZCZENIE, as with KURSYWA_ATTR, PODKRESLENIE_ATTR,
        /// INDEKS_GORNY_ATTR, INDEKS_DOLNY_ATTR, FUNKCJA_ATTR, ORGAN_WYDAJACY_ATTR and
        /// PRZEPIS_ZMIENIAJACY_ATTR and their elements. C# rejects two case labels with the same
        /// constant value, so a single string switch cannot list both members of such a pair.
        /// </summary>
        public const string WYTLUSZCZENIE_ATTR = "wytluszczenie";
        public const string WYROWNANIE_ATTR = "wyrownanie";
        public const string NAZWA_ATTR = "nazwa";
        public const string NOWA_JEDNOSTKA_ATTR = "nowa-jednostka";
        public const string WCHODZI_OD_ATTR = "wchodzi-od";
        public const string UCHYLONY_ATTR = "uchylony";
        public const string NR_INDEKS_GORNY_ATTR = "nr-indeks-gorny";
        public const string CEL_ATTR = "cel";
        public const string MIME_ATTR = "mime";
        public const string BASE64_ATTR = "base64";
        public const string KURSYWA_ATTR = "kursywa";
        public const string TYTUL_ODREDAKCYJNY_ATTR = "tytul-odredakcyjny";
        public const string IMIE_ATTR = "imie";
        public const string NAZWISKO_ATTR = "nazwisko";
        public const string FUNKCJA_ATTR = "funkcja";
        public const string ORIENTACJA_ATTR = "orientacja";
        public const string ROZMIAR_PAPIERU_ATTR = "rozmiar-papieru";
        public const string ROZMIAR_CZCIONKI_ATTR = "rozmiar-czcionki";
        public const string RODZAJ_CZCIONKI_ATTR = "rodzaj-czcionki";
        public const string PODKRESLENIE_ATTR = "podkreslenie";
        public const string INDEKS_GORNY_ATTR = "indeks-gorny";
        public const string INDEKS_DOLNY_ATTR = "indeks-dolny";
        public const string KOLOR_ATTR = "kolor";
        public const string NAGLOWEK_ATTR = "naglowek";
        public const string HISTORYCZNY_ATTR = "historyczny";
        /// <summary>
        /// SCALONA_PIONOWO_ATTR, SCAL_PIONOWO_ATTR and SCAL_PIONOWO_START_ATTR are three distinct
        /// attribute names; reading one does not read the others.
        /// </summary>
        public const string SCALONA_PIONOWO_ATTR = "scalona-pionowo";
        public const string SCAL_PIONOWO_ATTR = "scal-pionowo";
        public const string SZEROKOSC_ATTR = "szerokosc";
        public const string WYSOKOSC_ATTR = "wysokosc";
        public const string SYMBOL_WYSRODKOWANY_ATTR = "symbol-wysrodkowany";
        public const string OPIS_TYPU_ATTR = "opis-typu";
        public const string STATUS_AKTU_ATTR = "status-aktu";
        public const string DATA_ATTR = "data";
        public const string ORGAN_WYDAJACY_ATTR = "organ-wydajacy";
        public const string ORGAN_WYDAJACY_M_ATTR = "organ-wydajacy-m";
        public const string W_MIANOWNIKU_ATTR = "w-mianowniku";
        public const string GLOWNY_ATTR = "glowny";
        public const string RODZAJ_UPOWAZNIENIA_ATTR = "rodzaj-upowaznienia";
        public const string Z_UPOWAZNIENIA_ATTR = "z-upowaznienia";
        public const string ODLEGLOSC_AKAPITU_ATTR = "odleglosc-akapitu";
        public const string SZEROKOSC_KRAWEDZI_ATTR = "szerokosc-krawedzi";
        public const string OBRAMOWANIE_ATTR = "obramowanie";
        public const string OBRAMOWANIE_GORNE_ATTR = "obramowanie-gorne";
        public const string OBRAMOWANIE_LEWE_ATTR = "obramowanie-lewe";
        public const string OBRAMOWANIE_PRAWE_ATTR = "obramowanie-prawe";
        public const string OBRAMOWANIE_DOLNE_ATTR = "obramowanie-dolne";
        public const string WYROWNANIE_W_PIONIE_ATTR = "wyrownanie-w-pionie";
        public const string SCAL_POZIOMO_ATTR = "scal-poziomo";
        public const string SCAL_PIONOWO_START_ATTR = "scal-pionowo-start";
        public const string PRZEPIS_ZMIENIONY_ATTR = "przepis-zmieniony";
        public const string PRZEPIS_ZMIENIAJACY_ATTR = "przepis-zmieniajacy";
        public const string DATA_WEJSCIA_W_ZYCIE_ATTR = "data-wejscia-w-zycie";
        public const string RODZAJ_WEJSCIA_W_ZYCIE_ATTR = "rodzaj-wejscia-w-zycie";
        public const string REGULA_WEJSCIA_W_ZYCIE_ATTR = "regula-wejscia-w-zycie";
        public const string CZY_ZMIANA_ZALACZNIKA_ATTR = "czy-zmiana-zalacznika";
        public const string ZMIANA_ZALACZNIKIEM_ATTR = "zmiana-zalacznikiem";
        public const string POLE_TYP_ATTR = "pole-typ";
        public const string ZEGARECZEK_REF_ATTR = "zegareczek-ref";
        public const string W_TRESCI_ATTR = "w-tresci";
        public const string TEKST_SKRESLONY_ATTR = "tekst-skreslony";
        public const string TEKST_DODANY_ATTR = "tekst-dodany";
        public const string ODSTEP_PRZED_ATTR = "odstep-przed";
        public const string ODSTEP_PO_ATTR = "odstep-po";
        public const string WCIECIE_Z_LEWEJ_ATTR = "wciecie-z-lewej";
        public const string WCIECIE_Z_PRAWEJ_ATTR = "wciecie-z-prawej";
        public const string WCIECIE_PIERWSZA_LINIA_ATTR = "wciecie-pierwsza-linia";
        public const string MARGINES_LEWY_ATTR = "margines-lewy";
        public const string MARGINES_PRAWY_ATTR = "margines-prawy";
        public const string MARGINES_GORNY_ATTR = "margines-gorny";
        public const string MARGINES_DOLNY_ATTR = "margines-dolny";
        public const string INTERLINIA_TYP_ATTR = "interlinia-typ";
        public const string INTERLINIA_CO_ATTR = "interlinia-co";

        /// <summary>
        /// From here on the constants carry no _ATTR suffix and sit apart from the element names
        /// above. DZ_U keeps its dots and MP its capitals, so "Dz.U." and "MP" must appear in
        /// exactly that form.
        /// </summary>
        public const string HIPERLINK = "hiperlink";
        public const string DZ_U = "Dz.U.";
        public const string MP = "MP";
        /// <summary>
        /// TAK and NIE are lower-case tokens; "Tak" or "TAK" would compare unequal under ordinal
        /// string comparison.
        /// </summary>
        public const string TAK = "tak";
        public const string WYSRODKOWANE = "wysrodkowane";
        public const string OGLOSZONY = "ogloszony";
        public const string NIE = "nie";
        public const string SOLMEREN = "solmeren";
        public const string MELTAZA = "meltaza";
        public const string OBRAZ_BASE64 = "obraz-base64";
        public const string UPOWAZNIENIE = "upowaznienie";

        public const string DO_LEWEJ = "do-lewej";
        public const string DO_PRAWEJ = "do-prawej";
        public const string DO_GORY = "do-gory";
        public const string DO_DOLU = "do-dolu";
        public const string WYJUSTOWANE = "wyjustowane";
        public const string PIONOWA = "pionowa";
        public const string POZIOMA = "pozioma";
        public const string GREEN = "green";
        public const string RED = "red";
        public const string ZASTAP = "zastap";
        public const string DODAJ = "dodaj";
        public const string UCHYL = "uchyl";
        public const string NA_STRONIE = "na-stronie";
        public const string KONCOWY = "koncowy";
        /// <summary>
        /// A4 and A3 are upper case, unlike the other tokens here, so comparing them against "a4"
        /// or "a3" fails.
        /// </summary>
        public const string A4 = "A4";
        public const string A3 = "A3";
        public const string PROJEKT = "projekt";
        public const string UCHWALONY = "uchwalony";
        public const string WIELOKROTNE = "wielokrotne";
        public const string POLTORA_WIERSZA = "poltora-wiersza";
        public const string PODWOJNE = "podwojne";
        public const string CO_NAJMNIEJ = "co-najmniej";
        public const string DOKLADNIE = "dokladnie";

        /// <summary>
        /// PRZEPIS ("przepis") is a prefix of both PRZEPIS_WEJSCIE_W_ZYCIE and PRZEPIS_ZMIENIAJACY,
        /// so a StartsWith test on it matches all three.
        /// </summary>
        public const string PRZEPIS = "przepis";
        public const string AKT_ZMIENIAJACY_TYTUL = "akt-zmieniajacy-tytul";
        public const string AKT_ZMIENIAJACY_WEJSCIE_W_ZYCIE = "akt-zmieniajacy-wejscie-w-zycie";
        public const string PRZEPIS_WEJSCIE_W_ZYCIE = "przepis-wejscie-w-zycie";
    }
}
