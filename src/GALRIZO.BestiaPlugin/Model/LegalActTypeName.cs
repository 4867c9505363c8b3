/*
 * Holds the string keys for legal act types as compile-time constants, so they can be used as
 * switch case labels and attribute arguments. Because C# copies const values into every assembly
 * that reads them, a changed value takes effect elsewhere only after those assemblies are rebuilt.
 */
namespace GALRIZO.BestiaPlugin.Model
{
    public static class LegalActTypeName
    {
        /// <summary>
        /// Nearly every value is lowercase with words joined by hyphens, and the constant name is
        /// the same words in upper case joined by underscores.
        /// </summary>
        public const string POLECENIE = "polecenie";
        /// <summary>
        /// Example of that mapping: POLECENIE_SLUZBOWE holds "polecenie-sluzbowe". It also begins
        /// with the value above, so lookups must compare whole strings, not test StartsWith.
        /// </summary>
        public const string POLECENIE_SLUZBOWE = "polecenie-sluzbowe";
        public const string LIST_INTENCYJNY = "list-intencyjny";
        public const string PELNOMOCNICTWO = "pelnomocnictwo";
        public const string PELNOMOCNICTWO_OGOLNE = "pelnomocnictwo-ogolne";
        public const string UPOWAZNIENIE = "upowaznienie";
        public const string ZARZADZENIE_PORZADKOWE = "zarzadzenie-porzadkowe";
        public const string ZARZADZENIE_ZASTEPCZE = "zarzadzenie-zastepcze";
        public const string USTAWA = "ustawa";
        public const string ROZPORZADZENIE = "rozporzadzenie";
        public const string ROZPORZADZENIE_PORZADKOWE = "rozporzadzenie-porzadkowe";
        public const string UCHWALA = "uchwala";
        /// <summary>
        /// "zarzadzenie" is also the start of the porzadkowe, zastepcze and wewnetrzne values, so a
        /// Contains or StartsWith test on it would match those types too.
        /// </summary>
        public const string ZARZADZENIE = "zarzadzenie";
        public const string INFORMACJA = "informacja";
        public const string KOMUNIKAT = "komunikat";
        public const string DECYZJA = "decyzja";
        public const string OSWIADCZENIE = "oswiadczenie";
        public const string POSTANOWIENIE = "postanowienie";
        public const string WYROK = "wyrok";
        /// <summary>
        /// Three values begin with "porozumienie": this one and the miedzygminne and komunalne
        /// variants. Each is a separate key.
        /// </summary>
        public const string POROZUMIENIE = "porozumienie";
        public const string OGLOSZENIE = "ogloszenie";
        public const string OBWIESZCZENIE = "obwieszczenie";
        public const string ANEKS = "aneks";
        public const string STATUT = "statut";
        public const string SPRAWOZDANIE = "sprawozdanie";
        public const string PROTOKOL = "protokol";
        public const string UMOWA = "umowa";
        public const string POROZUMIENIE_MIEDZYGMINNE = "porozumienie-miedzygminne";
        public const string LICENCJA = "licencja";
        /// <summary>
        /// "uchwala-budzetowa" below is a prefix of this value, and "uchwala" is a prefix of both,
        /// so only an exact comparison tells the three apart.
        /// </summary>
        public const string UCHWALA_BUDZETOWA_2010 = "uchwala-budzetowa-2010";
        public const string UCHWALA_BUDZETOWA = "uchwala-budzetowa";
        public const string PRZEWODNIK = "przewodnik";
        public const string PROCEDURA = "procedura";
        public const string ODPOWIEDZ_NA_PISMO = "odpowiedz-na-pismo";
        public const string PISMO_Z_ZAPYTANIEM = "pismo-z-zapytaniem";
        public const string WSKAZANIE_NADZORCZE = "wskazanie-nadzorcze";
        public const string ZAWIADOMIENIE_O_WSZCZECIU_POSTEPOWANIA = "zawiadomienie-o-wszczeciu-postepowania";
        public const string ROZSTRZYGNIECIE_NADZORCZE = "rozstrzygniecie-nadzorcze";
        public const string ZARZADZENIE_WEWNETRZNE = "zarzadzenie-wewnetrzne";
        public const string POROZUMIENIE_KOMUNALNE = "porozumienie-komunalne";
        public const string ZESTAWIENIE = "zestawienie";
        public const string INSTRUKCJA = "instrukcja";
        public const string WYTYCZNE = "wytyczne";
        public const string ROZKAZ = "rozkaz";
        public const string REGULAMIN = "regulamin";
        public const string KOMENTARZ = "komentarz";
        public const string INTERPRETACJA = "interpretacja";
        public const string OPINIA_PRAWNA = "opinia-prawna";
        public const string APEL = "apel";
        public const string DEKLARACJA = "deklaracja";
        public const string DEKRET = "dekret";
        public const string DOKUMENT = "dokument";
        public const string ZAWIADOMIENIE = "zawiadomienie";
        public const string KARTA = "karta";
        public const string KONWENCJA = "konwencja";
        public const string LISTA = "lista";
        public const string OKOLNIK = "okolnik";
        public const string ORZECZENIE = "orzeczenie";
        public const string PISMO_OKOLNE = "pismo-okolne";
        public const string PLAN = "plan";
        public const string RAPORT = "raport";
        public const string REZOLUCJA = "rezolucja";
        public const string SKARGA = "skarga";
        public const string SPROSTOWANIE = "sprostowanie";
        public const string STANOWISKO = "stanowisko";
        public const string TRAKTAT = "traktat";
        public const string UKLAD = "uklad";
        public const string UMOWA_MIEDZYNARODOWA = "umowa-miedzynarodowa";
        public const string WYJASNIENIE = "wyjasnienie";
        public const string WYKAZ = "wykaz";
        public const string ZALECENIE = "zalecenie";
        public const string UMOWA_PARTNERSTWA = "umowa-partnerstwa";
        public const string WNIOSEK = "wniosek";
        public const string POLITYKA = "polityka";
        public const string STRATEGIA = "strategia";
        public const string METODOLOGIA = "metodologia";
        public const string METODYKA = "metodyka";
        /// <summary>
        /// The stored value "zasady" is not the same word as the constant name, so text matching
        /// depends on the value, not on the name.
        /// </summary>
        public const string ZASADA = "zasady";
        /// <summary>
        /// The mixed case exists only in the identifier; the stored key is the all-lowercase
        /// "toip".
        /// </summary>
        public const string TOiP = "toip";

        /// <summary>
        /// These two values begin with a capital letter, unlike the other values here, so an
        /// ordinal comparison needs that exact casing. The all-lowercase spelling would not match.
        /// </summary>
        public const string TABELA_OPRECENTOWANIA = "Tabela-oprocentowania";
        public const string OGOLNE_WARUNKI_UBEZPIECZENIA = "Ogolne-warunki-ubezpieczenia";

        /// <summary>
        /// Plain lowercase keys again, following the main convention.
        /// </summary>
        public const string KONSTYTUCJA = "konstytucja";
        public const string POWIERZENIE = "powierzenie";

    }


}
