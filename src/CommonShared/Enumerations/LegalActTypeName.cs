namespace CommonShared.Enumerations
{
    /// <summary>
    /// Nazwy typów aktu
    /// </summary>
    public static class LegalActTypeName
    {
        /// <summary>
        /// Nazwa type = polecenie
        /// </summary>
        public const string POLECENIE = "polecenie";

        /// <summary>
        /// Nazwa type = polecenie-sluzbowe
        /// </summary>
        public const string POLECENIE_SLUZBOWE = "polecenie-sluzbowe";

        /// <summary>
        /// Nazwa type = list-intencyjny
        /// </summary>
        public const string LIST_INTENCYJNY = "list-intencyjny";

        /// <summary>
        /// Nazwa type = pelnomocnictwo
        /// </summary>
        public const string PELNOMOCNICTWO = "pelnomocnictwo";

        /// <summary>
        /// Nazwa type = pelnomocnictwo-ogolne
        /// </summary>
        public const string PELNOMOCNICTWO_OGOLNE = "pelnomocnictwo-ogolne";

        /// <summary>
        /// Nazwa type = upowaznienie
        /// </summary>
        public const string UPOWAZNIENIE = "upowaznienie";

        /// <summary>
        /// Nazwa type = zarzadzenie-porzadkowe
        /// </summary>
        public const string ZARZADZENIE_PORZADKOWE = "zarzadzenie-porzadkowe";

        /// <summary>
        /// Nazwa type = zarzadzenie-zastepcze
        /// </summary>
        public const string ZARZADZENIE_ZASTEPCZE = "zarzadzenie-zastepcze";

        /// <summary>
        /// Nazwa type = ustawa
        /// </summary>
        public const string USTAWA = "ustawa";

        /// <summary>
        /// Nazwa type = rozporzadzenie
        /// </summary>
        public const string ROZPORZADZENIE = "rozporzadzenie";

        /// <summary>
        /// Nazwa type = rozporzadzenie-porzadkowe
        /// </summary>
        public const string ROZPORZADZENIE_PORZADKOWE = "rozporzadzenie-porzadkowe";

        /// <summary>
        /// Nazwa type = uchwala
        /// </summary>
        public const string UCHWALA = "uchwala";

        /// <summary>
        /// Nazwa type = zastrzezenie-pokontrolne
        /// </summary>
        public const string ZASTRZEZENIE_POKONTROLNE = "zastrzezenie-pokontrolne";

        /// <summary>
        /// Nazwa type = zarzadzenie 
        /// </summary>
        public const string ZARZADZENIE = "zarzadzenie";

        /// <summary>
        /// Nazwa type = informacja 
        /// </summary>
        public const string INFORMACJA = "informacja";

        /// <summary>
        /// Nazwa type = komunikat 
        /// </summary>
        public const string KOMUNIKAT = "komunikat";

        /// <summary>
        /// Nazwa type = decyzja 
        /// </summary>
        public const string DECYZJA = "decyzja";

        /// <summary>
        /// Nazwa type = oswiadczenie
        /// </summary>
        public const string OSWIADCZENIE = "oswiadczenie";

        /// <summary>
        /// Nazwa type = postanowienie 
        /// </summary>
        public const string POSTANOWIENIE = "postanowienie";

        /// <summary>
        /// Nazwa type = wyrok 
        /// </summary>
        public const string WYROK = "wyrok";

        /// <summary>
        /// Nazwa type = porozumienie 
        /// </summary>
        public const string POROZUMIENIE = "porozumienie";

        /// <summary>
        /// Nazwa type = ogloszenie 
        /// </summary>
        public const string OGLOSZENIE = "ogloszenie";

        /// <summary>
        /// Nazwa type = obwieszczenie 
        /// </summary>
        public const string OBWIESZCZENIE = "obwieszczenie";

        /// <summary>
        /// Nazwa type = aneks 
        /// </summary>
        public const string ANEKS = "aneks";

        /// <summary>
        /// Nazwa type = statut 
        /// </summary>
        public const string STATUT = "statut";

        /// <summary>
        /// Nazwa type = sprawozdanie 
        /// </summary>
        public const string SPRAWOZDANIE = "sprawozdanie";

        /// <summary>
        /// Nazwa type = protokol 
        /// </summary>
        public const string PROTOKOL = "protokol";

        /// <summary>
        /// Nazwa type = umowa 
        /// </summary>
        public const string UMOWA = "umowa";

        /// <summary>
        /// Nazwa type = porozumienie-miedzygminne
        /// </summary>
        public const string POROZUMIENIE_MIEDZYGMINNE = "porozumienie-miedzygminne";

        /// <summary>
        /// Nazwa type = licencja
        /// </summary>
        public const string LICENCJA = "licencja";

        /// <summary>
        /// Nazwa type = uchwala-budzetowa-2010
        /// </summary>
        public const string UCHWALA_BUDZETOWA_2010 = "uchwala-budzetowa-2010";

        /// <summary>
        /// Nazwa type = uchwala-budzetowa
        /// </summary>
        public const string UCHWALA_BUDZETOWA = "uchwala-budzetowa";

        /// <summary>
        /// Nazwa type = przewodnik
        /// </summary>
        public const string PRZEWODNIK = "przewodnik";

        /// <summary>
        /// Nazwa type = procedura
        /// </summary>
        public const string PROCEDURA = "procedura";

        /// <summary>
        /// Nazwa type = odpowiedz-na-pismo
        /// </summary>
        public const string ODPOWIEDZ_NA_PISMO = "odpowiedz-na-pismo";

        /// <summary>
        /// Nazwa type = pismo-z-zapytaniem
        /// </summary>
        public const string PISMO_Z_ZAPYTANIEM = "pismo-z-zapytaniem";


        /// <summary>
        /// Nazwa type = wskazanie-nadzorcze
        /// </summary>
        public const string WSKAZANIE_NADZORCZE = "wskazanie-nadzorcze";

        /// <summary>
        /// Nazwa type = zawiadomienie-o-wszczeciu-postepowania
        /// </summary>
        public const string ZAWIADOMIENIE_O_WSZCZECIU_POSTEPOWANIA = "zawiadomienie-o-wszczeciu-postepowania";

        /// <summary>
        /// Nazwa type = rozstrzygniecie-nadzorcze
        /// </summary>
        public const string ROZSTRZYGNIECIE_NADZORCZE = "rozstrzygniecie-nadzorcze";

        /// <summary>
        /// Nazwa type = zarzadzenie-wewnetrzne
        /// </summary>
        public const string ZARZADZENIE_WEWNETRZNE = "zarzadzenie-wewnetrzne";

        /// <summary>
        /// Nazwa type = porozumienie-komunalne
        /// </summary>
        public const string POROZUMIENIE_KOMUNALNE = "porozumienie-komunalne";

        /// <summary>
        /// Nazwa type = zestawienie
        /// </summary>
        public const string ZESTAWIENIE = "zestawienie";

        /// <summary>
        /// Nazwa type = instrukcja
        /// </summary>
        public const string INSTRUKCJA = "instrukcja";


        /// <summary>
        /// Nazwa type = wytyczne
        /// </summary>
        public const string WYTYCZNE = "wytyczne";

        /// <summary>
        /// Nazwa type = rozkaz
        /// </summary>
        public const string ROZKAZ = "rozkaz";

        /// <summary>
        /// Nazwa type = regulamin
        /// </summary>
        public const string REGULAMIN = "regulamin";

        /// <summary>
        /// Nazwa type = komentarz
        /// </summary>
        public const string KOMENTARZ = "komentarz";


        /// <summary>
        /// Nazwa type = interpretacja
        /// </summary>
        public const string INTERPRETACJA = "interpretacja";

        /// <summary>
        /// Nazwa type = opinia-prawna
        /// </summary>
        public const string OPINIA_PRAWNA = "opinia-prawna";

        /// <summary>
        /// Nazwa type = apel
        /// </summary>
        public const string APEL = "apel";

        /// <summary>
        /// Nazwa type = deklaracja
        /// </summary>
        public const string DEKLARACJA = "deklaracja";

        /// <summary>
        /// Nazwa type = dekret
        /// </summary>
        public const string DEKRET = "dekret";

        /// <summary>
        /// Nazwa type = dokument
        /// </summary>
        public const string DOKUMENT = "dokument";

        /// <summary>
        /// Nazwa type = zawiadomienie
        /// </summary>
        public const string ZAWIADOMIENIE = "zawiadomienie";

        /// <summary>
        /// Nazwa type = karta
        /// </summary>
        public const string KARTA = "karta";

        /// <summary>
        /// Nazwa type = konwencja
        /// </summary>
        public const string KONWENCJA = "konwencja";

        /// <summary>
        /// Nazwa type = lista
        /// </summary>
        public const string LISTA = "lista";

        /// <summary>
        /// Nazwa type = okolnik
        /// </summary>
        public const string OKOLNIK = "okolnik";

        /// <summary>
        /// Nazwa type = orzeczenie
        /// </summary>
        public const string ORZECZENIE = "orzeczenie";

        /// <summary>
        /// Nazwa type = pismo-okolne
        /// </summary>
        public const string PISMO_OKOLNE = "pismo-okolne";

        /// <summary>
        /// Nazwa type = plan
        /// </summary>
        public const string PLAN = "plan";

        /// <summary>
        /// Nazwa type = raport
        /// </summary>
        public const string RAPORT = "raport";

        /// <summary>
        /// Nazwa type = rezolucja
        /// </summary>
        public const string REZOLUCJA = "rezolucja";

        /// <summary>
        /// Nazwa type = skarga
        /// </summary>
        public const string SKARGA = "skarga";

        /// <summary>
        /// Nazwa type = sprostowanie
        /// </summary>
        public const string SPROSTOWANIE = "sprostowanie";

        /// <summary>
        /// Nazwa type = stanowisko
        /// </summary>
        public const string STANOWISKO = "stanowisko";

        /// <summary>
        /// Nazwa type = traktat
        /// </summary>
        public const string TRAKTAT = "traktat";

        /// <summary>
        /// Nazwa type = uklad
        /// </summary>
        public const string UKLAD = "uklad";

        /// <summary>
        /// Nazwa type = umowa-miedzynarodowa
        /// </summary>
        public const string UMOWA_MIEDZYNARODOWA = "umowa-miedzynarodowa";

        /// <summary>
        /// Nazwa type = wyjasnienie
        /// </summary>
        public const string WYJASNIENIE = "wyjasnienie";

        /// <summary>
        /// Nazwa type = wykaz
        /// </summary>
        public const string WYKAZ = "wykaz";

        /// <summary>
        /// Nazwa type = zalecenie
        /// </summary>
        public const string ZALECENIE = "zalecenie";

        /// <summary>
        /// Nazwa type = umowa-partnerstwa
        /// </summary>
        public const string UMOWA_PARTNERSTWA = "umowa-partnerstwa";

        /// <summary>
        /// Nazwa type = wniosek
        /// </summary>
        public const string WNIOSEK = "wniosek";

        /// <summary>
        /// Nazwa type = polityka
        /// </summary>
        public const string POLITYKA = "polityka";

        /// <summary>
        /// Nazwa type = strategia
        /// </summary>
        public const string STRATEGIA = "strategia";

        /// <summary>
        /// Nazwa type = metodologia
        /// </summary>
        public const string METODOLOGIA = "metodologia";

        /// <summary>
        /// Nazwa type = metodyka
        /// </summary>
        public const string METODYKA = "metodyka";


        /// <summary>
        /// Nazwa type = zasady
        /// </summary>
        public const string ZASADA = "zasady";

        /// <summary>
        /// Nazwa type = toip
        /// </summary>
        public const string TOiP = "toip";

        /// <summary>
        /// Nazwa type = Tabela-oprocentowania
        /// </summary>
        public const string TABELA_OPRECENTOWANIA = "Tabela-oprocentowania";


        /// <summary>
        /// Nazwa type = Ogolne-warunki-ubezpieczenia
        /// </summary>
        public const string OGOLNE_WARUNKI_UBEZPIECZENIA = "Ogolne-warunki-ubezpieczenia";

        /// <summary>
        /// Nazwa type = konstytucja
        /// </summary>
        public const string KONSTYTUCJA = "konstytucja";

        /// <summary>
        /// Nazwa type = powierzenie
        /// </summary>
        public const string POWIERZENIE = "powierzenie";
    }
}
