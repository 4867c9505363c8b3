using System;

namespace Solmeren.Common.LegalActXml {
    /// <summary>
    /// Nazwy znaczników struktury aktu prawnego wykorzystywane w LegalActXml
    /// </summary>
    public static class XElementName {

        /// <summary>
        /// Znacznik nowej linii
        /// </summary>
        public const string NL = "nl";

        /// <summary>
        /// Znacznik tabulacji 
        /// </summary>
        public const string TAB = "tab";

        /// <summary>
        /// Znacznik tabulacji 
        /// </summary>
        public const string TABS = "tabs";

        /// <summary>
        /// Znacznik tabulacji bez rozszerzania (<space>)
        /// </summary>
        public const string SPACE = "space";

        /// <summary>
        /// Znacznik spacji twardej <nbsp>
        /// </summary>
        public const string NonBreakingSpace = "nbsp";

        /// <summary>
        /// Znacznik podziału strony <podzial-strony/>
        /// </summary>
        public const string PAGEBREAK = "podzial-strony";

        /// <summary>
        /// Tekst dla znacznika podziału strony używany podczas wymiany danych
        /// </summary>
        public const string PAGEBREAKTEXT = "[Podział strony]";

        /// <summary>
        /// Tekst dla znacznika podziału strony używany podczas wymiany danych dla strony portretowej
        /// </summary>
        public const string PAGEBREAKTEXT_PORTRAIT = "[Podział strony (Orientacja pionowa)]";

        /// <summary>
        /// Tekst dla znacznika podziału strony używany podczas wymiany danych dla strony poziomej
        /// </summary>
        public const string PAGEBREAKTEXT_LANDSCAPE = "[Podział strony (Orientacja pozioma)]";

        /// <summary>
        /// Znacznik dodawania tekstu dla zmian wersji ujednoliconej OUT_OF_DATE
        /// </summary>
        public const string DODAJ = "dodaj";

        /// <summary>
        /// Znacznik zastępowania tekstu dla zmian wersji ujednoliconej OUT_OF_DATE
        /// </summary>
        public const string ZASTAP = "zastap";

        /// <summary>
        /// Znacznik uchylania tekstu dla zmian wersji ujednoliconej OUT_OF_DATE
        /// </summary>
        public const string UCHYL = "uchyl";

        /// <summary>
        /// Znacznik elementu dla zmian wersji ujednoliconej OUT_OF_DATE
        /// </summary>
        public const string ELEMENT = "element";

        /// <summary>
        /// Znacznik po elemencie dla zmian wersji ujednoliconej OUT_OF_DATE
        /// </summary>
        public const string PO_ELEMENCIE = "po-elemencie";

        /// <summary>
        /// Znacznik do elemencie dla zmian wersji ujednoliconej OUT_OF_DATE
        /// </summary>
        public const string DO_ELEMENTU = "do-elementu";

        /// <summary>
        /// Znacznik elementem dla zmian wersji ujednoliconej OUT_OF_DATE
        /// </summary>
        public const string ELEMENTEM = "elementem";

        /// <summary>
        /// Znacznik "organ-wydajacy" w pliku xml
        /// </summary>
        public const string ORGAN_WYDAJACY = "organ-wydajacy";

        /// <summary>
        /// Znacznik "organ-wydający" w pliku xml
        /// </summary>
        public const string ORGAN_WYDAJACY_PL = "organ-wydający";

        /// <summary>
        /// Znacznik "metryczka" w pliku xml
        /// </summary>
        public const string METRYCZKA = "metryczka";

        /// <summary>
        /// Znacznik "metryka" w pliku xml (wyrokowy LegalActXml)
        /// </summary>
        public const string METRYKA = "metryka";

        /// <summary>
        /// Znacznik "lista-aktow-zmieniajacych" w pliku xml
        /// </summary>
        public const string LISTA_AKTOW_ZMIENIAJACYCH = "lista-aktow-zmieniajacych";

        /// <summary>
        /// Znacznik "akt-zmieniajacy" w pliku xml
        /// </summary>
        public const string AKT_ZMIENIAJACY = "akt-zmieniajacy";

        /// <summary>
        /// Znacznik "przypis-nowelizacyjny" w pliku xml
        /// </summary>
        public const string PRZYPIS_NOWELIZACYJNY = "przypis-nowelizacyjny";

        /// <summary>
        /// Znacznik "tresc-przypisow-nowelizacyjnych" w pliku xml
        /// </summary>
        public const string TRESC_PRZYPISOW_NOWELIZACYJNYCH = "tresc-przypisow-nowelizacyjnych";

        /// <summary>
        /// Znacznik "tresc-przypisu" w pliku xml
        /// </summary>
        public const string TRESC_PRZYPISU = "tresc-przypisu";

        /// <summary>
        /// Znacznik "ustep" dla elementu ustęp
        /// </summary>
        public const string USTEP = "ustep";

        /// <summary>
        /// Znacznik pogrubienia w tekście <b>
        /// </summary>
        public const string WYTLUSZCZENIE = "wytluszczenie";

        /// <summary>
        /// Znacznik kursywy w tekście <i>
        /// </summary>
        public const string KURSYWA = "kursywa";

        /// <summary>
        /// Znacznik podkrślenienia w tekście <u>
        /// </summary>
        public const string PODKRESLENIE = "podkreslenie";

        /// <summary>
        /// Znacznik wyciętego tekstu w tekście <s>
        /// </summary>
        public const string SKRESLENIE = "skreslenie";  

        /// <summary>
        /// Znacznik górnego indeksu w tekście <sup>
        /// </summary>
        public const string INDEKS_GORNY = "indeks-gorny";

        /// <summary>
        /// Znacznik dolnego indeksu w tekście <sub>
        /// </summary>
        public const string INDEKS_DOLNY = "indeks-dolny";   

        /// <summary>
        /// Znacznik używany w opisowych tabelach <tabela>
        /// </summary>
        public const string TABELA = "tabela";

        /// <summary>
        /// Znacznik używany do formatowania tabel w dokumencie MS Word <tabela-word>
        /// </summary>
        public const string TABELA_WORD = "tabela-word"; 

        /// <summary>
        /// Atrybut obramowania "obramowanie"
        /// </summary>
        public const string TABELA_OBRAMOWANIE = "obramowanie";

        /// <summary>
        /// Atrybut szerokości krawędzi "szerokosc-krawedzi"
        /// </summary>
        public const string TABELA_SZEROKOSC_KRAWEDZI = "szerokosc-krawedzi";

        /// <summary>
        /// Atrybut odległość akapitu "odleglosc-akapitu"
        /// </summary>
        public const string TABELA_ODLEGLOSC_AKAPITU = "odleglosc-akapitu";

        /// <summary>
        /// Znacznik "kolumny-podzial" dla podziału kolumn w tabeli
        /// </summary>
        public const string TABELA_PODZIAL_KOLUMN = "kolumny-podzial";

        /// <summary>
        /// Znacznik "kolumna-szerokosc" dla szerokości kolumn w tabeli
        /// </summary>
        public const string TABELA_PODZIAL_KOLUMNA = "kolumna-szerokosc";         

        /// <summary>
        /// Znacznik "wiersz"
        /// </summary>
        public const string TABELA_WIERSZ = "wiersz";

        /// <summary>
        /// Atrybut wysokości wiersza "wysokosc"
        /// </summary>
        public const string TABELA_WIERSZ_WYSOKOSC = "wysokosc";

        /// <summary>
        /// Atrybut typu wysokości wiersza "wysokosc-typ"
        /// </summary>
        public const string TABELA_WIERSZ_WYSOKOSC_TYP = "wysokosc-typ";

        /// <summary>
        /// Atrybut scalania komórek w pionie dla startu procesu scalania komórek w pionie "scal-pionowo-start"
        /// </summary>
        public const string TABELA_KOMORKA_SCAL_W_PIONIE_START = "scal-pionowo-start";

        /// <summary>
        /// Atrybut scalania komórek w pionie "scalona-pionowo"
        /// </summary>
        public const string TABELA_KOMORKA_SCALONA_W_PIONE = "scalona-pionowo";

        /// <summary>
        /// Atrybut kierunku tekstu komórki (OD GÓRY DO DOŁU lub OD DOŁU DO GÓRY) "kierunek-tekstu"
        /// </summary>
        public const string TABELA_KOMORKA_KIERUNEK_TEKSTU = "kierunek-tekstu";

        /// <summary>
        /// Atrybut kierunku tekstu komórki (OD GÓRY DO DOŁU) "gora-dol"
        /// </summary>
        public const string TABELA_KOMORKA_KIERUNEK_TEKSTU_DOL_GORA = "gora-dol";

        /// <summary>
        /// Atrybut kierunku tekstu komórki (OD DOŁU DO GÓRY) "dol-gora"
        /// </summary>
        public const string TABELA_KOMORKA_KIERUNEK_TEKSTU_GORA_DOL = "dol-gora";

        /// <summary>
        /// Shares the value "wysokosc" with TABELA_WIERSZ_WYSOKOSC, so both names address the same
        /// row attribute.
        /// </summary>
        public const string TABELA_TABELA_WIERSZ_WYSOKOSC = "wysokosc";

        /// <summary>
        /// Znacznik "komorka"
        /// </summary>
        public const string TABELA_KOMORKA = "komorka";

        /// <summary>
        /// Atrybut szerokości komórki "szerokosc"
        /// </summary>
        public const string TABELA_KOMORKA_SZEROKOSC = "szerokosc";

        /// <summary>
        /// Atrybut obramowania górnej części komórki "obramowanie-gorne"
        /// </summary>
        public const string TABELA_KOMORKA_OBRAMOW_GORNE = "obramowanie-gorne";

        /// <summary>
        /// Atrybut obramowania dolnej części komórki "obramowanie-dolne"
        /// </summary>
        public const string TABELA_KOMORKA_OBRAMOW_DOLNE = "obramowanie-dolne";

        /// <summary>
        /// Atrybut obramowania lewej części komórki "obramowanie-lewe"
        /// </summary>
        public const string TABELA_KOMORKA_OBRAMOW_LEWE = "obramowanie-lewe";

        /// <summary>
        /// Atrybut obramowania prawej części komórki "obramowanie-prawe"
        /// </summary>
        public const string TABELA_KOMORKA_OBRAMOW_PRAWE = "obramowanie-prawe";

        /// <summary>
        /// Atrybut wyrównania w pionie komórki "wyrownanie-w-pionie"
        /// </summary>
        public const string TABELA_KOMORKA_WYROWN_PION = "wyrownanie-w-pionie";

        /// <summary>
        /// Atrybut wyrównania w poziomie komórki "wyrownanie"
        /// </summary>
        public const string TABELA_KOMORKA_WYROWN_POZIOM = "wyrownanie";

        /// <summary>
        /// Atrybut rozmiaru czcionki komórki "rozmiar-czcionki"
        /// </summary>
        public const string TABELA_KOMORKA_ROZMIAR_CZCIONKI = "rozmiar-czcionki";

        /// <summary>
        /// Atrybut scalania komórek w poziomie "scal-poziomo"
        /// </summary>
        public const string TABELA_KOMORKA_SCAL_POZIOM = "scal-poziomo";

        /// <summary>
        /// Atrybut scalania komórek w pionie "scal-pionowo"
        /// </summary>
        public const string TABELA_KOMORKA_SCAL_PION = "scal-pionowo";

        /// <summary>
        /// Znacznik "przypis" w pliku xml
        /// </summary>
        public const string PRZYPIS = "przypis";

        /// <summary>
        /// Znacznik "uzasadnienie" w pliku xml
        /// </summary>
        public const string UZASADNIENIE = "uzasadnienie";

        /// <summary>
        /// Znacznik "cytowanie" w pliku xml
        /// </summary>
        public const string CYTOWANIE = "cytowanie";

        /// <summary>
        /// Znacznik "end-citation" [KONIEC CYTOWANIA] w pliku xml
        /// </summary>
        public const string CYTOWANIE_KONIEC = "end-citation";

        /// <summary>
        /// Znacznik "litera" w pliku xml
        /// </summary>
        public const string LITERA = "litera";

        /// <summary>
        /// Znacznik "punkt" w pliku xml
        /// </summary>
        public const string PUNKT = "punkt";

        /// <summary>
        /// Znacznik "wielka-litera" w pliku xml
        /// </summary>
        public const string WIELKA_LITERA = "wielka-litera";

        /// <summary>
        /// Znacznik "cyfra-rzymska" w pliku xml
        /// </summary>
        public const string CYFRA_RZYMSKA = "cyfra-rzymska";

        /// <summary>
        /// Znacznik "tytul" w pliku xml
        /// </summary>
        public const string TYTUL = "tytul";

        /// <summary>
        /// Znacznik "rozdzial" w pliku xml
        /// </summary>
        public const string ROZDZIAL = "rozdzial";

        /// <summary>
        /// Znacznik "wiersz" w pliku xml
        /// </summary>
        public const string WIERSZ = "wiersz";

        /// <summary>
        /// Znacznik "naglowek-tabeli" w pliku xml (tabela układu Word Legislator z nagłówkami i stopkami)
        /// </summary>
        public const string NAGLOWEK_TABELI = "naglowek-tabeli";

        /// <summary>
        /// Znacznik "stopka-tabeli" w pliku xml (tabela układu Word Legislator z nagłówkami i stopkami)
        /// </summary>
        public const string STOPKA_TABELI = "stopka-tabeli";

        /// <summary>
        /// Znacznik "KOMORKA" w pliku xml (tabela układu Word Legislator z nagłówkami i stopkami)
        /// </summary>
        public const string KOMORKA = "komorka";

        /// <summary>
        /// Znacznik "komentuj" w pliku xml
        /// </summary>
        public const string KOMENTUJ = "komentuj";

        /// <summary>
        /// Znacznik "część" w pliku xml
        /// </summary>
        public const string CZESC = "czesc";

        /// <summary>
        /// Znacznik "księga" w pliku xml
        /// </summary>
        public const string KSIEGA = "ksiega";

        /// <summary>
        /// Znacznik "tiret" w pliku xml
        /// </summary>
        public const string TIRET = "tiret";

        /// <summary>
        /// Znacznik "pauza" w pliku xml
        /// </summary>
        public const string PAUZA = "pauza";

        /// <summary>
        /// Znacznik "podwojne-tiret" w pliku xml
        /// </summary>
        public const string PODWOJNE_TIRET = "podwojne-tiret";

        /// <summary>
        /// Znacznik "potrojne-tiret" w pliku xml
        /// </summary>
        public const string POTROJNE_TIRET = "potrojne-tiret";

        /// <summary>
        /// Znacznik "poczworne-tiret" w pliku xml
        /// </summary>
        public const string POCZWORNE_TIRET = "poczworne-tiret";

        /// <summary>
        /// Znacznik "popiatne-tiret" w pliku xml
        /// </summary>
        public const string POPIATNE_TIRET = "popiatne-tiret";

        /// <summary>
        /// Znacznik "artykul" w pliku xml
        /// </summary>
        public const string ARTYKUL = "artykul";

        /// <summary>
        /// Znacznik "zalacznik" w pliku xml
        /// </summary>
        public const string ZALACZNIK = "zalacznik";

        /// <summary>
        /// Znacznik "Zalacznik" w pliku xml
        /// </summary>
        public const string ZALACZNIK_L = "Zalacznik";

        /// <summary>
        /// Znacznik "Załącznik" w pliku xml
        /// </summary>
        public const string ZALACZNIK_PL = "Załącznik";

        /// <summary>
        /// Znacznik "zalacznik_bin" w pliku xml
        /// </summary>
        public const string ZALACZNIK_BIN = "zalacznik_bin";

        /// <summary>
        /// Znacznik "zalacznik-bin" w pliku xml
        /// </summary>
        public const string ZALACZNIK_BIN2 = "zalacznik-bin";

        /// <summary>
        /// Znacznik dla załączników opisowych ("zalacznik-opisowy") 
        /// </summary>
        public const string ZALACZNIK_OPISOWY = "zalacznik-opisowy";

        /// <summary>
        /// Znacznik oceny skutków regulacji ("osr")
        /// </summary>
        public const string OCENA_SKUTKOW_REGULACJI = "osr";

        /// <summary>
        /// Znacznik "obraz" w pliku xml
        /// </summary>
        public const string OBRAZ = "obraz";

        /// <summary>
        /// Znacznik "tyt" w pliku xml
        /// </summary>
        public const string TYT = "tyt";

        /// <summary>
        /// Znacznik "tresc-przypisow" w pliku xml
        /// </summary>
        public const string TRESC_PRZYPISOW = "tresc-przypisow";

        /// <summary>
        /// Znacznik "zalaczniki" w pliku xml
        /// </summary>
        public const string ZALACZNIKI = "zalaczniki";

        /// <summary>
        /// Znacznik "dzial" w pliku xml
        /// </summary>
        public const string DZIAL = "dzial";

        /// <summary>
        /// Znacznik "oddzial" w pliku xml
        /// </summary>
        public const string ODDZIAL = "oddzial";

        /// <summary>
        /// Znacznik "preambula" w pliku xml
        /// </summary>
        public const string PREAMBULA = "preambula";

        /// <summary>
        /// Znacznik "akapit" w pliku xml
        /// </summary>
        public const string AKAPIT = "akapit";

        /// <summary>
        /// Znacznik "paragraf" w pliku xml
        /// </summary>
        public const string PARAGRAF = "paragraf";

        /// <summary>
        /// Znacznik odnośnika <link>
        /// </summary>
        public const string LINK = "link";

        /// <summary>
        /// Znacznik odnośnika ISAP <isap-link>
        /// </summary>
        public const string ISAP_LINK = "isap-link";
 
        /// <summary>
        /// Znacznik "srodtytul" w pliku xml
        /// </summary>
        public const string SRODTYTUL = "srodtytul";

        /// <summary>
        /// Znacznik "przypis-organu-wydajacego" w pliku xml
        /// </summary>
        public const string PRZYPIS_ORGANU_WYDAJACEGO = "przypis-organu-wydajacego";

        /// <summary>
        /// Znacznik "podwyliczenie" w pliku xml
        /// </summary>
        public const string PODWYLICZENIE = "podwyliczenie";

        /// <summary>
        /// Znacznik "cytuj" w pliku xml
        /// </summary>
        public const string CYTUJ = "cytuj";

        /// <summary>
        /// Znacznik "do-aktu" w pliku xml
        /// </summary>
        public const string DO_AKTU = "do-aktu";

        /// <summary>
        /// Znacznik "sklad" w pliku xml
        /// </summary>
        public const string WYROK_SKLAD = "sklad";

        /// <summary>
        /// Znacznik "wstep" w pliku xml
        /// </summary>
        public const string WYROK_SKLAD_WSTEP = "wstep";

        /// <summary>
        /// Znacznik "osoba" w pliku xml
        /// </summary>
        public const string WYROK_SKLAD_OSOBA = "osoba";

        /// <summary>
        /// Znacznik "symbol" w pliku xml
        /// </summary>
        public const string SYMBOL = "symbol";

        /// <summary>
        /// Znacznik "FRAGMENT" w pliku xml
        /// </summary>
        public const string FRAGMENT = "fragment";

        /// <summary>
        /// Znacznik "blok" w pliku xml
        /// </summary>
        public const string BLOK = "blok";

        /// <summary>
        /// Znacznik "podpis" w pliku xml
        /// </summary>
        public const string PODPIS = "podpis";

        /// <summary>
        /// Znacznik "kontrasygnata" w pliku xml
        /// </summary>
        public const string KONTRASYGNATA = "kontrasygnata";

        /// <summary>
        /// Znacznik "w-porozumieniu" w pliku xml
        /// </summary>
        public const string W_POROZUMIENIU = "w-porozumieniu";
        
        /// <summary>
        /// Znacznik "organ-poswiadczajacy" w pliku xml
        /// </summary>
        public const string ORGAN_POSWIADCZAJACY = "organ-poswiadczajacy";

        /// <summary>
        /// Znacznik "do-wiadomosci" w pliku xml
        /// </summary>
        public const string DO_WIADOMOSCI = "do-wiadomosci";

        /// <summary>
        /// Znacznik "zgodnosc-z-oryginalem" w pliku xml
        /// </summary>
        public const string ZGODNOSC_Z_ORYGINALEM = "zgodnosc-z-oryginalem";

        /// <summary>
        /// Znacznik "podpisy" w pliku xml
        /// </summary>
        public const string PODPISY = "podpisy";

        /// <summary>
        /// Znacznik "lista" w pliku xml
        /// </summary>
        public const string LISTA = "lista";

        /// <summary>
        /// Znacznik "wyspa" w pliku xml
        /// </summary>
        public const string WYSPA = "wyspa";

        /// <summary>
        /// Znacznik "podstawa-prawna" w pliku xml
        /// </summary>
        public const string PODSTAWA_PRAWNA = "podstawa-prawna";

        /// <summary>
        /// Znacznik "nazwa" w pliku xml
        /// </summary>
        public const string NAZWA = "nazwa";
        
        /// <summary>
        /// Znacznik "nazwa-zalacznika" w pliku xml
        /// </summary>
        public const string NAZWA_ZALACZNIKA = "nazwa-zalacznika";

        /// <summary>
        /// Znacznik "pokaz-standardowa-nazwe" w pliku xml
        /// </summary>
        public const string POKAZ_STANDARDOWA_NAZWE = "pokaz-standardowa-nazwe";

        /// <summary>
        /// Znacznik "funkcja" w pliku xml
        /// </summary>
        public const string FUNKCJA = "funkcja";

        /// <summary>
        /// Znacznik "zakonczenie-nowelizacji-aktu" w pliku xml
        /// </summary>
        public const string ZAKONCZENIE_NOWELIZACJI_AKTU = "zakonczenie-nowelizacji-aktu";
        
        /// <summary>
        /// Znacznik "tekst-skreslony" w pliku xml
        /// </summary>
        public const string TEKST_SKRESLONY = "tekst-skreslony";

        /// <summary>
        /// Znacznik "tekst-dodany" w pliku xml
        /// </summary>
        public const string TEKST_DODANY = "tekst-dodany";

        /// <summary>
        /// Znacznik "kolor" w pliku xml
        /// </summary>
        public const string KOLOR_TEKSTU = "kolor";
        
        /// <summary>
        /// Znacznik "kolor-podkreslenia" w pliku xml
        /// </summary>
        public const string KOLOR_PODKRESLENIA = "kolor-podkreslenia";

        /// <summary>
        /// Znacznik "id-zmiany" w pliku xml
        /// </summary>
        public const string ID_ZMIANY = "id-zmiany";

        /// <summary>
        /// Znacznik "indeks-zmiany" w pliku xml
        /// </summary>
        public const string INDEKS_ZMIANY = "indeks-zmiany";

        /// <summary>
        /// Znacznik "autor-zmiany" w pliku xml
        /// </summary>
        public const string AUTOR_ZMIANY = "autor-zmiany";

        /// <summary>
        /// Znacznik "data-zmiany" w pliku xml
        /// </summary>
        public const string DATA_ZMIANY = "data-zmiany";

        /// <summary>
        /// Znacznik "status-zmiany" w pliku xml
        /// </summary>
        public const string STATUS_ZMIANY = "status-zmiany";

        /// <summary>
        /// Znacznik "data-zmiany-statusu" w pliku xml
        /// </summary>
        public const string DATA_ZMIANY_STATUSU = "data-zmiany-statusu";

        /// <summary>
        /// Znacznik "przyczyna-odrzucenia-zmiany" w pliku xml
        /// </summary>
        public const string PRZYCZYNA_ODRZUCENIA_ZMIANY = "przyczyna-odrzucenia-zmiany";

        /// <summary>
        /// Znacznik "autor-zmiany-statusu" w pliku xml
        /// </summary>
        public const string AUTOR_ZMIANY_STATUSU = "autor-zmiany-statusu";

        /// <summary>
        /// Znacznik "wszystkie-wersaliki" w pliku xml
        /// </summary>
        public const string WSZYSTKIE_WERSALIKI = "wszystkie-wersaliki";

        /// <summary>
        /// Znacznik "kolumny-podzial" w pliku xml
        /// </summary>
        public const string KOLUMNY_PODZIAL = "kolumny-podzial";

        /// <summary>
        /// Znacznik "kolumna-szerokosc" w pliku xml
        /// </summary>
        public const string KOLUMNA_SZEROKOSC = "kolumna-szerokosc";

        /// <summary>
        /// Znacznik "oznaczenie-rodzaju-aktu" w pliku xml
        /// </summary>
        public const string OZNACZENIE_RODZAJU_AKTU = "oznaczenie-rodzaju-aktu";

        /// <summary>
        /// Znacznik "data" w pliku xml
        /// </summary>
        public const string DATA = "data";

        /// <summary>
        /// Znacznik "przedmiot-regulacji" w pliku xml
        /// </summary>
        public const string PRZEDMIOT_REGULACJI = "przedmiot-regulacji";

        /// <summary>
        /// Znacznik "nazwa-organu-wydajacego" w pliku xml
        /// </summary>
        public const string NAZ_ORG_WYD = "nazwa-organu-wydajacego";

        /// <summary>
        /// Znacznik "tekst-w-porozumieniu" w pliku xml
        /// </summary>
        public const string TEKST_W_POROZUMIENIU = "tekst-w-porozumieniu";

        /// <summary>
        /// Znacznik "nazwa-organu-w-porozumieniu" w pliku xml
        /// </summary>
        public const string NAZ_ORG_W_POROZUMIENIU = "nazwa-organu-w-porozumieniu";

        /// <summary>
        /// Znacznik "tekst-zalaczniki" w pliku xml
        /// </summary>
        public const string TEKST_ZALACZNIKI = "tekst-zalaczniki";

        /// <summary>
        /// Znacznik "definicja-nazwa" w pliku xml
        /// </summary>
        public const string DEFINICJA_NAZWA = "definicja-nazwa";

        /// <summary>
        /// Znacznik "definicja-opis" w pliku xml
        /// </summary>
        public const string DEFINICJA_OPIS = "definicja-opis";

        /// <summary>
        /// Tworzy informację o znaczniku XML w formie: <xmlTag />
        /// </summary>
        /// <param name="text">Znacznik XML lub tekst</param>
        public static string GetXmlTag(this string text) {
            // Null or empty input is returned unchanged rather than producing "< />".
            if (text.IsNotNullOrEmpty()) {
                // Surrounding spaces are trimmed. For example, " nl " gives "<nl />".
                return $"<{text.Trim()} />";
            }

            // Returns the same null or empty reference that was passed in.
            return text;
        }

        /// <summary>
        /// Tworzy informację o znaczniku XML w formie: <xmlTag>
        /// </summary>
        /// <param name="text">Znacznik XML lub tekst</param>
        public static string GetStartXmlTag(this string text) {
            // Null or empty input is returned unchanged.
            if (text.IsNotNullOrEmpty()) {
                // For example, "tabela" gives "<tabela>". The name is not validated or escaped.
                return $"<{text.Trim()}>";
            }

            return text;
        }

        /// <summary>
        /// Tworzy informację o znaczniku XML w formie: &lt;/xmlTag&gt;
        /// </summary>
        /// <param name="text">Znacznik XML lub tekst</param>
        public static string GetEndXmlTag(this string text) {
            // Null or empty input is returned unchanged.
            if (text.IsNotNullOrEmpty()) {
                // For example, " akapit" gives "</akapit>" after trimming.
                return $"</{text.Trim()}>";
            }

            return text;
        }
    }
}
