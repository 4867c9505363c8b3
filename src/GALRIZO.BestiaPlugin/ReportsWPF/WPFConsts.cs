/*
 * Holds compile-time constants for a WPF report whose title text is the Polish name of a
 * multi-year financial forecast. The Names region holds long Polish row descriptions and the Cols
 * region holds short dotted position keys. There is no behavior here: every member is a const, so
 * each value is fixed at compile time and copied into each expression that uses it, and changing a
 * text means rebuilding whatever references it. Several Names texts are pieces that rebuild a
 * longer text when joined in order. Several distinct names hold exactly equal text, and a string
 * comparison cannot tell those names apart.
 */
namespace GALRIZO.BestiaPlugin.ReportsWPF
{
    /// <summary>
    /// With no access modifier the class is internal, so only its own assembly sees these
    /// constants. It is not static, yet it declares no instance state. Every member is a const
    /// reached through the type name, as in WPFConsts.COL_1_1.
    /// </summary>
    class WPFConsts
    {
        public const char HARD_SPACE = '\u00A0';
        /// <summary>
        /// Uppercase Polish words for yes and no; NO below is the matching negative. An ordinal,
        /// case-sensitive comparison of "Tak" or "tak" with YES does not match.
        /// </summary>
        public const string YES = "TAK";
        public const string NO = "NIE";
        /// <summary>
        /// Despite its name, EMPTY is the one-letter string "x", not String.Empty. Its Length is 1
        /// and String.IsNullOrEmpty(EMPTY) returns false, so a length or IsNullOrEmpty test does
        /// not treat this value as empty.
        /// </summary>
        public const string EMPTY = "x";
        /// <summary>
        /// Polish for "Multi-year Financial Forecast". Being a const string, it can also appear as
        /// a switch case label or an attribute argument.
        /// </summary>
        public const string TITLE = "Wieloletnia Prognoza Finansowa";

        #region Names
        /// <summary>
        /// Unlike the NAME_SYMBOL_ constants, this label has no position number in its name; the
        /// Polish word means an itemisation.
        /// </summary>
        public const string NAME_WYSZCZEGOLNIENIE = "Wyszczególnienie";
        public const string NAME_SYMBOL_1 = "Dochody ogółem";
        public const string NAME_SYMBOL_2 = "Wydatki ogółem";
        public const string NAME_SYMBOL_2_1 = "Wydatki bieżące";
        public const string NAME_SYMBOL_2_2 = "Wydatki majątkowe";
        public const string NAME_SYMBOL_1_2 = "Dochody majątkowe";
        public const string NAME_SYMBOL_1_1 = "Dochody bieżące";
        /// <summary>
        /// This sub-item text has no position in its name. Like the other nested items below the
        /// capitalised totals, it starts in lowercase.
        /// </summary>
        public const string NAME_PODATKI_I_OPLATY = "podatki i opłaty";
        /// <summary>
        /// Children of the capitalised second-level texts, such as this one under "Dochody
        /// bieżące", start in lowercase; so does NAME_SYMBOL_2_1_1 under NAME_SYMBOL_2_1.
        /// </summary>
        public const string NAME_SYMBOL_1_1_1 = "dochody z tytułu udziału we wpływach z podatku dochodowego od osób fizycznych";
        public const string NAME_SYMBOL_1_1_2 = "dochody z tytułu udziału we wpływach z podatku dochodowego od osób prawnych";
        public const string NAME_SYMBOL_1_1_3 = "z subwencji ogólnej";
        public const string NAME_SYMBOL_1_1_5_1 = "z podatku od nieruchomości";
        /// <summary>
        /// NAME_Z_TEGO2 is this same text with ", " in front, for appending to a preceding label.
        /// For example, NAME_SYMBOL_1 + NAME_Z_TEGO2 gives "Dochody ogółem, z tego:". The
        /// NAME_W_TYM and NAME_W_TYM_NA pairs below follow the same pattern of a bare form and a
        /// comma-prefixed form.
        /// </summary>
        public const string NAME_Z_TEGO = "z tego:";
        public const string NAME_Z_TEGO2 = ", z tego:";
        public const string NAME_W_TYM = "w tym:";
        /// <summary>
        /// Joined as NAME_SYMBOL_2_1 + NAME_W_TYM2, this yields "Wydatki bieżące, w tym:". Joining
        /// the bare NAME_W_TYM instead gives "Wydatki bieżącew tym:", because neither piece
        /// supplies a separator.
        /// </summary>
        public const string NAME_W_TYM2 = ", w tym:";
        /// <summary>
        /// NAME_W_TYM_NA differs from NAME_W_TYM only by the word "na" before the colon, and the
        /// same holds for their comma-prefixed forms.
        /// </summary>
        public const string NAME_W_TYM_NA = "w tym na:";
        public const string NAME_W_TYM_NA2 = ", w tym na:";
        public const string NAME_SYMBOL_1_1_4 = "z tytułu dotacji i środków przeznaczonych na cele bieżące";
        public const string NAME_SYMBOL_1_1_5 = "pozostałe dochody bieżące";
        public const string NAME_SYMBOL_2_1_2 = "z tytułu poręczeń i gwarancji";
        /// <summary>
        /// The article number is part of the literal and no separate constant holds it. A changed
        /// citation therefore means editing every text that repeats it, such as the many art. 243
        /// references below.
        /// </summary>
        public const string NAME_SYMBOL_2_1_2_1 = "gwarancje i poręczenia podlegające wyłączeniu z limitu spłaty zobowiązań, o którym mowa w art. 243 ustawy";
        /// <summary>
        /// The literal has no line breaks, so how this long text wraps depends entirely on the
        /// display. NAME_INFORMACJA_9_8_1, by contrast, embeds its own CR LF.
        /// </summary>
        public const string NAME_NA_SPLATE_PRZYJETYCH_212 = "na spłatę przejętych zobowiązań samodzielnego publicznego zakładu opieki zdrowotnej przekształconego na zasadach określonych w przepisach o działalności leczniczej, w wysokości w jakiej nie podlegają sfinansowaniu dotacją z budżetu państwa";
        public const string NAME_SYMBOL_2_1_3 = "wydatki na obsługę długu";
        public const string NAME_SYMBOL_1_2_1 = "ze sprzedaży majątku";
        public const string NAME_SYMBOL_1_2_2 = "z tytułu dotacji oraz środków przeznaczonych na inwestycje";
        public const string NAME_SYMBOL_2_2_1 = "Inwestycje i zakupy inwestycyjne, o których mowa w art. 236 ust. 4 pkt 1 ustawy";
        public const string NAME_SYMBOL_2_2_1_1 = "wydatki o charakterze dotacyjnym na inwestycje i zakupy inwestycyjne";
        public const string NAME_SYMBOL_3_1 = "Kwota prognozowanej nadwyżki budżetu przeznaczana na spłatę kredytów, pożyczek i wykup papierów wartościowych";
        public const string NAME_FORMULA = "Formuła";
        /// <summary>
        /// The two interest texts are alternative wordings, not prefixed forms of each other. v2
        /// already starts with "w tym" and adds a second legal reference, so it cannot be built by
        /// putting a lead-in in front of v1.
        /// </summary>
        public const string NAME_ODSETKI_2131_v1 = "odsetki i dyskonto określone w art. 243 ust. 1 ustawy";
        public const string NAME_ODSETKI_2131_v2 = "w tym odsetki i dyskonto określone w art. 243 ust. 1 ustawy lub art. 169 ust. 1 ufp z 2005 r";
        /// <summary>
        /// NAME_SYMBOL_2_1_3_1 and NAME_SYMBOL_2_1_3_2 begin with the same clause and diverge only
        /// after its second comma, so telling them apart needs the whole text. NAME_SYMBOL_2_1_3_3
        /// instead begins with "pozostałe".
        /// </summary>
        public const string NAME_SYMBOL_2_1_3_1 = "odsetki i dyskonto podlegające wyłączeniu z limitu spłaty zobowiązań, o którym mowa w art. 243 ustawy, w terminie nie dłuższym niż 90 dni po zakończeniu programu, projektu lub zadania i otrzymaniu refundacji z tych środków (bez odsetek i dyskonta od zobowiązań na wkład krajowy)";
        public const string NAME_SYMBOL_2_1_3_2 = "odsetki i dyskonto podlegające wyłączeniu z limitu spłaty zobowiązań, o którym mowa w art. 243 ustawy, z tytułu zobowiązań zaciągniętych na wkład krajowy";
        public const string NAME_SYMBOL_2_1_3_3 = "pozostałe odsetki i dyskonto podlegające wyłączeniu z limitu spłaty zobowiązań, o którym mowa w art. 243 ustawy";
        /// <summary>
        /// NAME_SYMBOL_3_1, declared earlier, is the sub-item of this position 3 text. The
        /// suffixes, not the declaration order, carry the hierarchy.
        /// </summary>
        public const string NAME_SYMBOL_3 = "Wynik budżetu";
        public const string NAME_SYMBOL_4 = "Przychody budżetu";
        public const string NAME_SYMBOL_4_2 = "Nadwyżka budżetowa z lat ubiegłych";
        /// <summary>
        /// NAME_W_TYM_NA_POKRYCIE_DEFICYTU_421 further down holds the same text. This text also
        /// equals "w tym " + NAME_NA_POKRYCIE_DEFICYTU_BUZETU, so the three names hold only two
        /// distinct values.
        /// </summary>
        public const string NAME_SYMBOL_4_1_1 = "w tym na pokrycie deficytu budżetu";
        /// <summary>
        /// This text heads the three sub-items 5_1_1_3_1 to 5_1_1_3_3, which name the source of the
        /// early repayment. Those sub-items are declared directly below it, while 5_1_1_4 comes
        /// after them.
        /// </summary>
        public const string NAME_SYMBOL_5_1_1_3 = "kwota wyłączeń z tytułu wcześniejszej spłaty zobowiązań, określonych w art. 243 ust. 3b ustawy";
        public const string NAME_SYMBOL_5_1_1_3_1 = "środkami nowego zobowiązania";
        public const string NAME_SYMBOL_5_1_1_3_2 = "wolnymi środkami, o których mowa w art. 217 ust. 2 pkt 6 ustawy";
        public const string NAME_SYMBOL_5_1_1_3_3 = "innymi środkami";
        public const string NAME_SYMBOL_5_1_1_4 = "kwota przypadających na dany rok kwot pozostałych ustawowych wyłączeń z limitu spłaty zobowiązań";
        public const string NAME_NA_POKRYCIE_DEFICYTU_BUZETU = "na pokrycie deficytu budżetu";
        public const string NAME_SYMBOL_4_3 = "Wolne środki, o których mowa w art. 217 ust.2 pkt 6 ustawy";
        public const string NAME_W_TYM_NA_POKRYCIE_DEFICYTU_421 = "w tym na pokrycie deficytu budżetu";
        public const string NAME_SYMBOL_4_4 = "Spłaty udzielonych pożyczek w latach ubiegłych";
        public const string NAME_SYMBOL_4_1 = "Kredyty, pożyczki, emisja papierów wartościowych";
        public const string NAME_SYMBOL_4_5 = "Inne przychody niezwiązane z zaciągnięciem długu";
        /// <summary>
        /// NAME_SYMBOL_5, 5_1 and 5_2 head the outflow side in the same way that NAME_SYMBOL_4 and
        /// its children head the income side.
        /// </summary>
        public const string NAME_SYMBOL_5 = "Rozchody budżetu";
        public const string NAME_SYMBOL_5_1 = "Spłaty rat kapitałowych kredytów i pożyczek oraz wykup papierów wartościowych";
        /// <summary>
        /// NAME_W_TYM_LACZNA_KOWATA_511 is "w tym " followed by the _V2 text below. The _V2 text in
        /// turn is NAME_SYMBOL_5_1_1 followed by ", o którym mowa w art. 243 ustawy". The three are
        /// nested wordings of one position.
        /// </summary>
        public const string NAME_W_TYM_LACZNA_KOWATA_511 = "w tym łączna kwota przypadających na dany rok kwot ustawowych wyłączeń z limitu spłaty zobowiązań, o którym mowa w art. 243 ustawy";
        public const string NAME_W_TYM_LACZNA_KOWATA_511_V2 = "łączna kwota przypadających na dany rok kwot ustawowych wyłączeń z limitu spłaty zobowiązań, o którym mowa w art. 243 ustawy";
        public const string NAME_SYMBOL_5_1_1 = "łączna kwota przypadających na dany rok kwot ustawowych wyłączeń z limitu spłaty zobowiązań";
        /// <summary>
        /// NAME_SYMBOL_5_1_1_1 and NAME_SYMBOL_5_1_1_2 differ only in "ust. 3" versus "ust. 3a".
        /// </summary>
        public const string NAME_SYMBOL_5_1_1_1 = "kwota przypadających na dany rok kwot wyłączeń określonych w art. 243 ust. 3 ustawy";
        public const string NAME_SYMBOL_5_1_1_2 = "kwota przypadających na dany rok kwot wyłączeń określonych w art. 243 ust. 3a ustawy";
        public const string NAME_KWOTA_PRZYPADAJACA_NA_5113 = "kwota przypadających na dany rok kwot ustawowych wyłączeń innych niż określone w art. 243 ustawy";
        public const string NAME_SYMBOL_5_2 = "Inne rozchody niezwiązane ze spłatą długu";
        /// <summary>
        /// NAME_SYMBOL_6 and NAME_SYMBOL_61 hold equal text. NAME_SYMBOL_61 is not NAME_SYMBOL_6_1,
        /// which appears further down with a longer, different text.
        /// </summary>
        public const string NAME_SYMBOL_6 = "Kwota długu";
        public const string NAME_SYMBOL_61 = "Kwota długu";
        /// <summary>
        /// NAME_SYMBOL_10_5 shares this opening but ends with "samorządowych osobach prawnych"
        /// instead of "jednostkach zaliczanych do sektora finansów publicznych".
        /// </summary>
        public const string NAME_KWOTA_ZOBOWIAZAN_7 = "Kwota zobowiązań wynikających z przejęcia przez jednostkę samorządu terytorialnego zobowiązań po likwidowanych i przekształcanych jednostkach zaliczanych do sektora finansów publicznych";
        /// <summary>
        /// This is a single text, although its name spans the two positions 7.1 and 7.2.
        /// </summary>
        public const string NAME_SYMBOL_7_1_7_2 = "Relacja zrównoważenia wydatków bieżących, o której mowa w art. 242 ustawy";
        public const string NAME_SYMBOL_7_1 = "Różnica między dochodami bieżącymi a wydatkami bieżącymi";
        /// <summary>
        /// The three pieces below rebuild this text when concatenated in order: "…skorygowanymi o
        /// środki" + " a wydatkami bieżącymi, pomniejszonymi" + " o wydatki" equals
        /// NAME_ROZNICA_MIEDZY_DOCHODAMI_82 exactly. The pieces carry their own leading spaces, so
        /// the join must add none.
        /// </summary>
        public const string NAME_ROZNICA_MIEDZY_DOCHODAMI_82 = "Różnica między dochodami bieżącymi, skorygowanymi o środki a wydatkami bieżącymi, pomniejszonymi o wydatki";
        public const string NAME_ROZNICA_MIEDZY_DOCHODAMI_82_1 = "Różnica między dochodami bieżącymi, skorygowanymi o środki";
        public const string NAME_ROZNICA_MIEDZY_DOCHODAMI_82_2 = " a wydatkami bieżącymi, pomniejszonymi";
        /// <summary>
        /// This alternative middle piece drops "pomniejszonymi". NAME_ROZNICA_MIEDZY_DOCHODAMI_82_1
        /// + this piece gives "…skorygowanymi o środki a wydatkami bieżącymi", which has no
        /// trailing space, so a following " o wydatki" still joins with a single space.
        /// </summary>
        public const string NAME_ROZNICA_MIEDZY_DOCHODAMI_82_2_V2 = " a wydatkami bieżącymi";
        public const string NAME_ROZNICA_MIEDZY_DOCHODAMI_82_3 = " o wydatki";
        public const string NAME_SYMBOL_8 = "Wskaźnik spłaty zobowiązań";
        /// <summary>
        /// NAME_SYMBOL_8_1 and 8_2 name the left and right sides of the art. 243 ust. 1 formula.
        /// NAME_SYMBOL_8_3 and 8_3_1 differ only in basing the limit on the third-quarter plan or
        /// on the execution of the preceding year.
        /// </summary>
        public const string NAME_SYMBOL_8_1 = "Relacja określona po lewej stronie nierówności we wzorze, o którym mowa w art. 243 ust. 1 ustawy (po uwzględnieniu zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego oraz po uwzględnieniu ustawowych wyłączeń przypadających na dany rok)";
        public const string NAME_SYMBOL_8_2 = "Relacja określona po prawej stronie nierówności we wzorze, o którym mowa w art. 243 ust. 1 ustawy, ustalona dla danego roku (wskaźnik jednoroczny)";
        public const string NAME_SYMBOL_8_3 = "Dopuszczalny limit spłaty zobowiązań określony po prawej stronie nierówności we wzorze, o którym mowa w art. 243 ustawy, po uwzględnieniu ustawowych wyłączeń, obliczony w oparciu o plan 3. kwartału roku poprzedzającego pierwszy rok prognozy (wskaźnik ustalony w oparciu o średnią arytmetyczną z poprzednich lat)";
        public const string NAME_SYMBOL_8_3_1 = "Dopuszczalny limit spłaty zobowiązań określony po prawej stronie nierówności we wzorze, o którym mowa w art. 243 ustawy, po uwzględnieniu ustawowych wyłączeń, obliczony w oparciu o wykonanie roku poprzedzającego pierwszy rok prognozy (wskaźnik ustalony w oparciu o średnią arytmetyczną z poprzednich lat)";
        /// <summary>
        /// This text equals NAME_INFORMACJA_9_7, and NAME_SYMBOL_8_4_1 equals
        /// NAME_INFORMACJA_9_7_1. The two numberings are separate names for the same two values.
        /// </summary>
        public const string NAME_SYMBOL_8_4 = "Informacja o spełnieniu wskaźnika spłaty zobowiązań określonego w art. 243 ustawy, po uwzględnieniu zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego oraz po uwzględnieniu ustawowych wyłączeń, obliczonego w oparciu o plan 3 kwartałów roku poprzedzającego rok budżetowy";
        public const string NAME_SYMBOL_8_4_1 = "Informacja o spełnieniu wskaźnika spłaty zobowiązań określonego w art. 243 ustawy, po uwzględnieniu zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego oraz po uwzględnieniu ustawowych wyłączeń, obliczonego w oparciu o wykonanie roku poprzedzającego rok budżetowy";
        /// <summary>
        /// NAME_WSAZNIK_9_1, 9_2 and 9_4 share their opening up to "do dochodów,". They differ in
        /// whether the union's liabilities and the statutory exclusions are counted ("bez" versus
        /// "po uwzględnieniu"). NAME_SYMBOL_10_4, declared between them, is a separate amount text.
        /// </summary>
        public const string NAME_WSAZNIK_9_1 = "Wskaźnik planowanej łącznej kwoty spłaty zobowiązań, o której mowa w art. 243 ust. 1 ustawy do dochodów, bez uwzględnienia zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego i bez uwzględniania ustawowych wyłączeń przypadających na dany rok";
        public const string NAME_WSAZNIK_9_2 = "Wskaźnik planowanej łącznej kwoty spłaty zobowiązań, o której mowa w art. 243 ust. 1 ustawy do dochodów, bez uwzględnienia zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego, po uwzględnieniu ustawowych wyłączeń przypadających na dany rok";
        public const string NAME_SYMBOL_10_4 = "Kwota zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego przypadających do spłaty w danym roku budżetowym, podlegająca doliczeniu zgodnie z art. 244 ustawy";
        public const string NAME_WSAZNIK_9_4 = "Wskaźnik planowanej łącznej kwoty spłaty zobowiązań, o której mowa w art. 243 ust. 1 ustawy do dochodów, po uwzględnieniu zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego oraz po uwzględnieniu ustawowych wyłączeń przypadających na dany rok";
        public const string NAME_WSAZNIK_9_5 = "Wskaźnik dochodów bieżących powiększonych o dochody ze sprzedaży majątku oraz pomniejszonych o wydatki bieżące, do dochodów budżetu, ustalony dla danego roku (wskaźnik jednoroczny)";
        /// <summary>
        /// This text has a space before the comma after "wyłączeń". NAME_DOPUSZCZALNY_9_6_01 +
        /// NAME_DOPUSZCZALNY_9_6_02 rebuild it without that space, so the joined pieces and this
        /// whole text are not equal strings.
        /// </summary>
        public const string NAME_DOPUSZCZALNY_9_6 = "Dopuszczalny wskaźnik spłaty zobowiązań określony w art. 243 ustawy, po uwzględnieniu ustawowych wyłączeń , obliczony w oparciu o plan 3 kwartału roku poprzedzającego pierwszy rok prognozy (wskaźnik ustalony w oparciu o średnią arytmetyczną z 3 poprzednich lat)";
        public const string NAME_DOPUSZCZALNY_9_6_01 = "Dopuszczalny wskaźnik spłaty zobowiązań określony w art. 243 ustawy, po uwzględnieniu ustawowych wyłączeń";
        public const string NAME_DOPUSZCZALNY_9_6_02 = ", obliczony w oparciu o plan 3 kwartału roku poprzedzającego pierwszy rok prognozy (wskaźnik ustalony w oparciu o średnią arytmetyczną z 3 poprzednich lat)";
        /// <summary>
        /// This text matches NAME_DOPUSZCZALNY_9_6 except for the basis ("wykonanie roku" instead
        /// of "plan 3 kwartału") and the spacing before the comma.
        /// </summary>
        public const string NAME_DOPUSZCZALNY_9_6_1 = "Dopuszczalny wskaźnik spłaty zobowiązań określony w art. 243 ustawy, po uwzględnieniu ustawowych wyłączeń, obliczony w oparciu o wykonanie roku poprzedzającego pierwszy rok prognozy (wskaźnik ustalony w oparciu o średnią arytmetyczną z 3 poprzednich lat)";
        public const string NAME_INFORMACJA_9_7 = "Informacja o spełnieniu wskaźnika spłaty zobowiązań określonego w art. 243 ustawy, po uwzględnieniu zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego oraz po uwzględnieniu ustawowych wyłączeń, obliczonego w oparciu o plan 3 kwartałów roku poprzedzającego rok budżetowy";
        public const string NAME_INFORMACJA_9_7_1 = "Informacja o spełnieniu wskaźnika spłaty zobowiązań określonego w art. 243 ustawy, po uwzględnieniu zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego oraz po uwzględnieniu ustawowych wyłączeń, obliczonego w oparciu o wykonanie roku poprzedzającego rok budżetowy";
        /// <summary>
        /// NAME_INFORMACJA_9_8 differs from 9_7 by citing exclusions "określonych w pkt 5.1.1."
        /// instead of "ustawowych wyłączeń". The position reference sits inside the literal, so
        /// renumbering positions does not update it.
        /// </summary>
        public const string NAME_INFORMACJA_9_8 = "Informacja o spełnieniu wskaźnika spłaty zobowiązań określonego w art. 243 ustawy, po uwzględnieniu zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego oraz po uwzględnieniu wyłączeń określonych w pkt 5.1.1., obliczonego w oparciu o plan 3 kwartałów roku poprzedzającego rok budżetowy";
        /// <summary>
        /// This text contains a CR LF pair after "związku", so it spans two lines wherever line
        /// breaks in content are honoured. It is also not equal to a single-line string of the same
        /// words.
        /// </summary>
        public const string NAME_INFORMACJA_9_8_1 = "Informacja o spełnieniu wskaźnika spłaty zobowiązań określonego w art. 243 ustawy, po uwzględnieniu zobowiązań związku\r\nwspółtworzonego przez jednostkę samorządu terytorialnego oraz po uwzględnieniu wyłączeń określonych w pkt 5.1.1., obliczonego w oparciu o wykonanie roku poprzedzającego rok budżetowy";
        /// <summary>
        /// This text equals NAME_SYMBOL_11 below.
        /// </summary>
        public const string NAME_SYMBOL_11_1_INFORMACJE_UZUPELNIAJACE = "Informacje uzupełniające o wybranych rodzajach wydatków budżetowych";
        /// <summary>
        /// These are two alternative headings for position 10 with unrelated wording; here the _V2
        /// suffix marks a different heading, not a reworded one.
        /// </summary>
        public const string NAME_SYMBOL_10 = "Przeznaczenie prognozowanej nadwyżki budżetowej";
        public const string NAME_SYMBOL_10_V2 = "Informacje uzupełniające o wybranych kategoriach finansowych";
        public const string NAME_SYMBOL_10_1 = "Spłaty kredytów, pożyczek i wykup papierów wartościowych";
        public const string NAME_SYMBOL_10_3 = "Wydatki na spłatę zobowiązań przejmowanych w związku z likwidacją lub przekształceniem samodzielnego publicznego zakładu opieki zdrowotnej";
        public const string NAME_SYMBOL_10_5 = "Kwota zobowiązań wynikających z przejęcia przez jednostkę samorządu terytorialnego zobowiązań po likwidowanych i przekształcanych samorządowych osobach prawnych";
        /// <summary>
        /// NAME_SYMBOL_10_6 cites "poz. 5.1", while NAME_SYMBOL_14_1 covers the same repayments
        /// citing "pkt. 5.1." and starts with a space.
        /// </summary>
        public const string NAME_SYMBOL_10_6 = "Spłaty, o których mowa w poz. 5.1, wynikające wyłącznie z tytułu zobowiązań już zaciągniętych";
        public const string NAME_SYMBOL_10_7_1 = "spłata zobowiązań wymagalnych z lat poprzednich, innych niż w poz. 10.7.3";
        public const string NAME_SYMBOL_10_7_2 = "spłata zobowiązań zaliczanych do tytułu dłużnego – kredyt i pożyczka";
        public const string NAME_SYMBOL_10_7_2_1 = "zobowiązań zaciągniętych po dniu 1 stycznia 2019 r.";
        public const string NAME_SYMBOL_10_7_2_1_1 = "dokonywana w formie wydatku bieżącego";
        /// <summary>
        /// The sign in "spadku(−)" is U+2212 minus, not ASCII '-', and NAME_SYMBOL_10_7_2 uses the
        /// en dash U+2013. A search or replace for '-' touches neither of them.
        /// </summary>
        public const string NAME_SYMBOL_10_8 = "Kwota wzrostu(+)/spadku(−) kwoty długu wynikająca z operacji niekasowych (m.in. umorzenia, różnice kursowe)";
        public const string NAME_SYMBOL_10_9 = "Wcześniejsza spłata zobowiązań, wyłączona z limitu spłaty zobowiązań, dokonywana w formie wydatków budżetowych";
        public const string NAME_SYMBOL_10_10 = "Wykup papierów wartościowych, spłaty rat kredytów i pożyczek wraz z należnymi odsetkami i dyskontem, odpowiednio emitowanych lub zaciągniętych do równowartości kwoty ubytku w wykonanych dochodach jednostki samorządu terytorialnego będącego skutkiem wystąpienia COVID-19";
        public const string NAME_SYMBOL_10_11 = "Wydatki bieżące podlegające ustawowemu wyłączeniu z limitu spłaty zobowiązań";
        public const string NAME_SYMBOL_11 = "Informacje uzupełniające o wybranych rodzajach wydatków budżetowych";
        /// <summary>
        /// This is a lowercase sub-item text. NAME_SYMBOL_11_1 below names the same expense as a
        /// capitalised standalone line with "Wydatki bieżące" in front.
        /// </summary>
        public const string NAME_SYMBOL_2_1_1 = "na wynagrodzenia i składki od nich naliczane";
        public const string NAME_SYMBOL_11_1 = "Wydatki bieżące na wynagrodzenia i składki od nich naliczane";
        /// <summary>
        /// Despite the 11_1 in its name, this text matches the opening of NAME_SYMBOL_15_1, which
        /// adds ",  w tym:" with two spaces. NAME_SYMBOL_11_2_V2 likewise matches NAME_SYMBOL_15_2
        /// only up to the first comma, because NAME_SYMBOL_15_2 contains doubled spaces after it.
        /// </summary>
        public const string NAME_SYMBOL_11_1_V2 = "Środki z przedsięwzięcia gromadzone na rachunku bankowym";
        public const string NAME_SYMBOL_11_2 = "Wydatki związane z funkcjonowaniem organów jednostki samorządu terytorialnego";
        public const string NAME_SYMBOL_11_2_V2 = "Wydatki bieżące z tytułu świadczenia emitenta należnego obligatariuszom, nieuwzględniane w limicie spłaty zobowiązań";
        public const string NAME_SYMBOL_11_3 = "Wydatki objęte limitem, o którym mowa w art. 226 ust. 3 pkt 4 ustawy";

        /// <summary>
        /// These are lowercase single adjectives ("current" and "capital"), and their names place
        /// them under position 10.1.
        /// </summary>
        public const string NAME_SYMBOL_10_1_1 = "bieżące";
        public const string NAME_SYMBOL_10_1_2 = "majątkowe";
        public const string NAME_SYMBOL_11_4 = "Wydatki inwestycyjne kontynuowane";
        public const string NAME_SYMBOL_11_5 = "Nowe wydatki inwestycyjne";
        public const string NAME_SYMBOL_11_6 = "Wydatki majątkowe w formie dotacji";
        /// <summary>
        /// In section 9 each child narrows the "pkt 2 i 3" of its parent to "pkt 2" alone. For
        /// example, NAME_SYMBOL_9_2 ends in "pkt 2 i 3 ustawy", while NAME_SYMBOL_9_2_1 ends in
        /// "pkt 2 ustawy".
        /// </summary>
        public const string NAME_SYMBOL_9 = "Finansowanie programów, projektów lub zadań realizowanych z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy";
        public const string NAME_SYMBOL_9_1 = "Dochody bieżące na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy";
        public const string NAME_SYMBOL_9_1_1 = "Dotacje i środki o charakterze bieżącym na realizację programu, projektu lub zadania finansowanego z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 ustawy";
        public const string NAME_SYMBOL_9_2 = "Dochody majątkowe na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy";
        public const string NAME_SYMBOL_9_2_1 = "Dochody majątkowe na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 ustawy";
        public const string NAME_SYMBOL_9_3_1 = "Wydatki bieżące na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 ustawy";
        public const string NAME_SYMBOL_9_4_1 = "Wydatki majątkowe na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 ustawy";
        /// <summary>
        /// This text has the same words as NAME_SYMBOL_9_1 but two spaces after "bieżące", so the
        /// two strings are not equal.
        /// </summary>
        public const string NAME_DOCHODY_BIEZACE_NA_12_1 = "Dochody bieżące  na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy";
        /// <summary>
        /// This text equals NAME_SYMBOL_12_2_1. NAME_SYMBOL_12_1_1_1 and NAME_SYMBOL_12_2_1_1
        /// differ only by a doubled space after "wynikające wyłącznie z" in the former.
        /// </summary>
        public const string NAME_SYMBOL_12_1_1 = "środki określone w art. 5 ust. 1 pkt 2 ustawy";
        public const string NAME_SYMBOL_12_1_1_1 = "środki określone w art. 5 ust. 1 pkt 2 ustawy wynikające wyłącznie z  zawartych umów na realizację programu, projektu lub zadania";
        /// <summary>
        /// This text starts with a space and has two spaces after "majątkowe". Trim() would remove
        /// the leading space but not the inner doubled one. NAME_SYMBOL_12_3, 12_3_2, 12_4 and
        /// 12_4_2 also start with a space.
        /// </summary>
        public const string NAME_SYMBOL_12_2 = " Dochody majątkowe  na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy";
        public const string NAME_SYMBOL_12_2_1 = "środki określone w art. 5 ust. 1 pkt 2 ustawy";
        public const string NAME_SYMBOL_12_2_1_1 = "środki określone w art. 5 ust. 1 pkt 2 ustawy wynikające wyłącznie z zawartych umów na realizację programu, projektu lub zadania";
        public const string NAME_SYMBOL_12_3 = " Wydatki bieżące na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy";
        /// <summary>
        /// This text equals NAME_SYMBOL_12_4_1.
        /// </summary>
        public const string NAME_SYMBOL_12_3_1 = "finansowane środkami określonymi w art. 5 ust. 1 pkt 2 ustawy";
        public const string NAME_SYMBOL_12_3_2 = " Wydatki bieżące na realizację programu, projektu lub zadania wynikające wyłącznie z zawartych umów z podmiotem dysponującym środkami, o których mowa w art. 5 ust. 1 pkt 2 ustawy";
        public const string NAME_SYMBOL_12_4 = " Wydatki majątkowe na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy";
        public const string NAME_SYMBOL_12_4_1 = "finansowane środkami określonymi w art. 5 ust. 1 pkt 2 ustawy";
        public const string NAME_SYMBOL_12_4_2 = " Wydatki majątkowe na realizację programu, projektu lub zadania wynikające wyłącznie z zawartych umów z podmiotem dysponującym środkami, o których mowa w art. 5 ust. 1 pkt 2 ustawy";
        /// <summary>
        /// This text ends with a trailing space, and NAME_SYMBOL_12_7 has both a leading and a
        /// trailing space.
        /// </summary>
        public const string NAME_SYMBOL_12_5 = "Wydatki na wkład krajowy w związku z umową na realizację programu, projektu lub zadania finansowanego z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 ustawy bez względu na stopień finansowania tymi środkami ";
        /// <summary>
        /// NAME_SYMBOL_12_6_1_V2, NAME_SYMBOL_12_7_1_V2 and NAME_SYMBOL_12_8_1 hold this same text,
        /// so four names share one value. NAME_SYMBOL_12_7_1 is this text with "w tym " in front,
        /// and NAME_SYMBOL_12_6_1 has two further spaces before that "w tym ".
        /// </summary>
        public const string NAME_SYMBOL_12_5_1_W_ZWIAZKU_JUZ_ZAWARTA = "w związku z już zawartą umową na realizację programu, projektu lub zadania";
        /// <summary>
        /// This text begins with a space, as do NAME_SYMBOL_12_7 and NAME_SYMBOL_12_8.
        /// </summary>
        public const string NAME_SYMBOL_12_6 = " Wydatki na wkład krajowy w związku z zawartą po dniu 1 stycznia 2013 r. umową na realizację programu, projektu lub zadania finansowanego w co najmniej 60% środkami, o których mowa w art. 5 ust. 1 pkt 2 ustawy";
        public const string NAME_SYMBOL_12_6_1 = "  w tym w związku z już zawartą umową na realizację programu, projektu lub zadania";
        public const string NAME_SYMBOL_12_6_1_V2 = "w związku z już zawartą umową na realizację programu, projektu lub zadania";
        public const string NAME_SYMBOL_12_7 = " Przychody z tytułu kredytów, pożyczek, emisji papierów wartościowych powstające w związku z umową na realizację programu, projektu lub zadania finansowanego z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 ustawy bez względu na stopień finansowania tymi środkami ";
        public const string NAME_SYMBOL_12_7_1 = "w tym w związku z już zawartą umową na realizację programu, projektu lub zadania";
        public const string NAME_SYMBOL_12_7_1_V2 = "w związku z już zawartą umową na realizację programu, projektu lub zadania";
        /// <summary>
        /// This is the heading text for section 13. The Cols region has no plain COL_13 key to pair
        /// with it.
        /// </summary>
        public const string NAME_SYMBOL_13__Kwoty = "Kwoty dotyczące przejęcia i spłaty zobowiązań po samodzielnych publicznych zakładach opieki zdrowotnej oraz pokrycia ujemnego wyniku";
        public const string NAME_SYMBOL_12_8 = " Przychody z tytułu kredytów, pożyczek, emisji papierów wartościowych powstające w związku z zawartą po dniu 1 stycznia 2013 r. umową na realizację programu, projektu lub zadania finansowanego w co najmniej 60% środkami, o których mowa w art. 5 ust. 1 pkt 2 ustawy";
        public const string NAME_SYMBOL_12_8_1 = "w związku z już zawartą umową na realizację programu, projektu lub zadania";
        public const string NAME_SYMBOL_13_1 = "Kwota zobowiązań wynikających z przejęcia przez jednostkę samorządu terytorialnego zobowiązań po likwidowanych i przekształcanych samodzielnych zakładach opieki zdrowotnej";

        public const string NAME_SYMBOL_13_2 = "Dochody budżetowe z\u00A0tytułu dotacji celowej z\u00A0budżetu państwa, o\u00A0której mowa w\u00A0art.\u00A0196\u00A0ustawy z\u00A0dnia 15\u00A0kwietnia 2011\u00A0r. o\u00A0działalności leczniczej (Dz.U. z 2013 r. poz.\u00A0217, z\u00A0późn. zm.)";
        public const string NAME_SYMBOL_13_3 = "Wysokość zobowiązań podlegających umorzeniu, o którym mowa w art. 190 ustawy o działalności leczniczej";
        /// <summary>
        /// NAME_SYMBOL_13_4 and 13_5 both contain two spaces before "o działalności leczniczej".
        /// They differ only in "przekształconego" versus "likwidowanego".
        /// </summary>
        public const string NAME_SYMBOL_13_4 = "Wydatki na spłatę przejętych zobowiązań samodzielnego publicznego zakładu opieki zdrowotnej przekształconego na zasadach określonych w przepisach  o działalności leczniczej";
        public const string NAME_SYMBOL_13_5 = "Wydatki na spłatę przejętych zobowiązań samodzielnego publicznego zakładu opieki zdrowotnej likwidowanego na zasadach określonych w przepisach  o działalności leczniczej";
        public const string NAME_SYMBOL_13_6 = "Wydatki na spłatę zobowiązań samodzielnego publicznego zakładu opieki zdrowotnej przejętych do końca 2011 r. na podstawie przepisów o zakładach opieki zdrowotnej";
        /// <summary>
        /// Its name places this text at 10.2, but it is declared among the section 13 texts; where
        /// a const is declared has no effect on its value.
        /// </summary>
        public const string NAME_SYMBOL_10_2 = "Wydatki bieżące na pokrycie ujemnego wyniku finansowego samodzielnego publicznego zakładu opieki zdrowotnej";
        public const string NAME_SYMBOL_14 = "Dane uzupełniające o długu i jego spłacie";
        public const string NAME_SYMBOL_14_1 = " Spłaty rat kapitałowych oraz wykup papierów wartościowych, o których mowa w pkt. 5.1., wynikające wyłącznie z tytułu zobowiązań już zaciągniętych";
        /// <summary>
        /// This text equals NAME_SYMBOL_6_1 followed by " budżetu".
        /// </summary>
        public const string NAME_SYMBOL_14_2 = "Kwota długu, którego planowana spłata dokona się z wydatków budżetu";
        public const string NAME_SYMBOL_6_1 = "Kwota długu, którego planowana spłata dokona się z wydatków";
        /// <summary>
        /// This text starts with a space and ends in ", w tym" with no colon, unlike NAME_W_TYM2.
        /// Without the leading space and that ending it equals NAME_SYMBOL_10_7.
        /// </summary>
        public const string NAME_SYMBOL_14_3 = " Wydatki zmniejszające dług, w tym";
        public const string NAME_SYMBOL_10_7 = "Wydatki zmniejszające dług";
        /// <summary>
        /// This text mirrors NAME_SYMBOL_10_7_1, but it cites "pkt 14.3.3" where that one cites
        /// "poz. 10.7.3".
        /// </summary>
        public const string NAME_SYMBOL_14_3_1 = "spłata zobowiązań wymagalnych z lat poprzednich, innych niż w pkt 14.3.3";
        public const string NAME_SYMBOL_14_3_2 = "  związane z umowami zaliczanymi do tytułów dłużnych wliczanych do państwowego długu publicznego";
        public const string NAME_SYMBOL_10_7_3 = "wypłaty z tytułu wymagalnych poręczeń i gwarancji";
        /// <summary>
        /// NAME_SYMBOL_10_8 covers the same amount with different wording and a U+2212 sign.
        /// </summary>
        public const string NAME_SYMBOL_14_4 = "Wynik operacji niekasowych wpływających na kwotę długu ( m.in. umorzenia, różnice kursowe)";
        public const string NAME_SYMBOL_15 = "Dane dotyczące emitowanych obligacji przychodowych";
        public const string NAME_SYMBOL_15_1 = "Środki z przedsięwzięcia gromadzone na rachunku bankowym,  w tym:";
        public const string NAME_SYMBOL_15_1_1 = "środki na zaspokojenie roszczeń obligatariuszy";
        public const string NAME_SYMBOL_15_2 = "Wydatki bieżące z tytułu świadczenia emitenta należnego obligatariuszom,  nieuwzględniane  w limicie spłaty zobowiązań, o którym mowa w art. 243 ustawy";
        /// <summary>
        /// The section 16 texts refer to positions 8.2, 9.7 and 9.7.1. The NAME_SYMBOL_12 set below
        /// states the same three measures against 7.2, 8.4 and 8.4.1. This text writes "242-244"
        /// with an ASCII hyphen, while NAME_SYMBOL_12 uses an en dash.
        /// </summary>
        public const string NAME_SYMBOL_16 = "Stopnie niezachowania relacji określonych w art. 242-244 ustawy w przypadku określonym w art. 240b ustawy";
        /// <summary>
        /// This text begins with a space, as do 16_2 and 16_3, whereas NAME_SYMBOL_12_1, 12_2_V2
        /// and 12_3_V2 do not.
        /// </summary>
        public const string NAME_SYMBOL_16_1 = " Stopień niezachowania relacji zrównoważenia wydatków bieżących, o której mowa w poz. 8.2.";
        public const string NAME_SYMBOL_16_2 = " Stopień niezachowania wskaźnika spłaty zobowiązań, o którym mowa w poz. 9.7.";
        public const string NAME_SYMBOL_16_3 = " Stopień niezachowania wskaźnika spłaty zobowiązań, o którym mowa w poz. 9.7.1.";
        /// <summary>
        /// This text ends with the single ellipsis character U+2026, not three periods.
        /// NAME_SYMBOL_12_V2 holds only "ustawy" with no leading space, so any join of the two
        /// needs its own separator.
        /// </summary>
        public const string NAME_SYMBOL_12 = "Stopnie niezachowania relacji określonych w art. 242–244 w przypadku określonym w …";
        public const string NAME_SYMBOL_12_V2 = "ustawy";
        public const string NAME_SYMBOL_12_1 = "Stopień niezachowania relacji zrównoważenia wydatków bieżących, o której mowa w poz. 7.2";
        public const string NAME_SYMBOL_12_2_V2 = "Stopień niezachowania wskaźnika spłaty zobowiązań, o którym mowa w poz. 8.4";
        public const string NAME_SYMBOL_12_3_V2 = "Stopień niezachowania wskaźnika spłaty zobowiązań, o którym mowa w poz. 8.4.1";

        #endregion

        #region Cols

        //1                	Lp.                	1                	1.1                	1.1.1                	1.1.2                	1.1.3                	1.1.3.1                	1.1.4                	1.1.5                	1.1.5.1                	1.2                	1.2.1                	1.2.2                	2                	2.1                	2.1.1                	2.1.1.1                	2.1.2                	2.1.2.1                	2.1.3                	2.1.3.1                	2.1.3.2                	2.1.3.1.1                	2.1.3.1.2                    2.1.3.3             	2.2                	2.2.1                	2.2.1.1                	3                	3.1                	4                	4.1                	4.1.1                	4.2                	4.2.1                	4.3                	4.3.1                	4.4                	4.4.1                	4.5                	4.5.1                	5                	5.1                	5.1.1                	5.1.1.1                	5.1.1.2                	5.1.1.3                	5.1.1.4                	5.1.1.3.1                	5.1.1.3.2                	5.1.1.3.3                	5.2                	6                	6.1                	7                	7.1                	7.2                	8                	8.1                	8.2                   	8.2_v2020          	8.3                	8.3.1                	8.4                	8.4.1                	9                	9.1                	9.1.1                	9.1.1.1                	9.2                	9.2.1                	9.2.1.1                	9.3                	9.3.1                	9.3.1.1                	9.4                	9.4.1                	9.4.1.1                	9.5                	9.6                	9.6.1                	9.7                	9.7.1                	9.8                	10                	10.1                	10.1.1                	10.1.2                	10.2                	10.3                	10.4                	10.5                	10.6                	10.7                	10.7.1                	10.7.2                 	10.7.2.1             	10.7.2.1.1             	10.7.3             	10.8                	10.9                	10.10                	10.11                	11                	11.1                	11.1.1                	11.2                	11.3                	11.3.1                	11.3.2                	11.4                	11.5                	11.6                	12                	12.1                    12.1.1             	12.1.1.1             	12.2                	12.2.1             	12.2.1.1             	12.3                	12.3.1             	12.3.2             	12.4                	12.4.1             	12.4.2             	12.5                	12.5.1             	12.6                	12.6.1             	12.7                	12.7.1             	12.8                	12.8.1             	13.1             	13.2             	13.3             	13.4             	13.5             	13.6             	13.7             	14.1             	14.2             	14.3             	14.3.1             	14.3.2             	14.3.3   	14.4             	15.1             	15.1.1             	15.2             	16.1             	16.2             	16.3
        public const string LP = "Lp.";

        /// <summary>
        /// COL_ values are position numbers held as text, and each name swaps dots for underscores,
        /// so COL_2_1_3_1_2 is "2.1.3.1.2". They sort as strings: ordinal order puts "10.1" before
        /// "9" because '1' precedes '9'.
        /// </summary>
        public const string COL_1 = "1";
        public const string COL_1_1 = "1.1";
        public const string COL_1_1_1 = "1.1.1";
        public const string COL_1_1_2 = "1.1.2";
        public const string COL_1_1_3 = "1.1.3";
        public const string COL_1_1_3_1 = "1.1.3.1";
        public const string COL_1_1_4 = "1.1.4";
        public const string COL_1_1_5 = "1.1.5";
        public const string COL_1_1_5_1 = "1.1.5.1";
        public const string COL_1_2 = "1.2";
        public const string COL_1_2_1 = "1.2.1";
        public const string COL_1_2_2 = "1.2.2";

        public const string COL_2 = "2";
        public const string COL_2_1 = "2.1";
        public const string COL_2_1_1 = "2.1.1";
        public const string COL_2_1_1_1 = "2.1.1.1";
        public const string COL_2_1_2 = "2.1.2";
        public const string COL_2_1_2_1 = "2.1.2.1";
        public const string COL_2_1_3 = "2.1.3";
        public const string COL_2_1_3_1 = "2.1.3.1";
        public const string COL_2_1_3_2 = "2.1.3.2";
        public const string COL_2_1_3_1_1 = "2.1.3.1.1";
        public const string COL_2_1_3_1_2 = "2.1.3.1.2";
        public const string COL_2_1_3_3 = "2.1.3.3";
        public const string COL_2_2 = "2.2";
        public const string COL_2_2_1 = "2.2.1";
        public const string COL_2_2_1_1 = "2.2.1.1";

        public const string COL_3 = "3";
        public const string COL_3_1 = "3.1";

        public const string COL_4 = "4";
        public const string COL_4_1 = "4.1";
        public const string COL_4_1_1 = "4.1.1";
        public const string COL_4_2 = "4.2";
        public const string COL_4_2_1 = "4.2.1";
        public const string COL_4_3 = "4.3";
        public const string COL_4_3_1 = "4.3.1";
        public const string COL_4_4 = "4.4";
        public const string COL_4_4_1 = "4.4.1";
        public const string COL_4_5 = "4.5";
        public const string COL_4_5_1 = "4.5.1";

        public const string COL_5 = "5";
        public const string COL_5_1 = "5.1";
        public const string COL_5_1_1 = "5.1.1";
        public const string COL_5_1_1_1 = "5.1.1.1";
        public const string COL_5_1_1_2 = "5.1.1.2";
        public const string COL_5_1_1_3 = "5.1.1.3";
        /// <summary>
        /// COL_5_1_1_4 comes before the 5.1.1.3.x keys, and here too the order is only textual.
        /// </summary>
        public const string COL_5_1_1_4 = "5.1.1.4";
        public const string COL_5_1_1_3_1 = "5.1.1.3.1";
        public const string COL_5_1_1_3_2 = "5.1.1.3.2";
        public const string COL_5_1_1_3_3 = "5.1.1.3.3";
        public const string COL_5_2 = "5.2";

        public const string COL_6 = "6";
        public const string COL_6_1 = "6.1";

        public const string COL_7 = "7";
        public const string COL_7_1 = "7.1";
        public const string COL_7_2 = "7.2";

        public const string COL_8 = "8";
        public const string COL_8_1 = "8.1";
        public const string COL_8_2 = "8.2";
        /// <summary>
        /// This is the only COL_ value that is not made of digits and dots. "8.2_v2020" shares the
        /// 8.2 position but is a distinct key: splitting it on '.' yields "8" and "2_v2020", and it
        /// does not parse as a number.
        /// </summary>
        public const string COL_8_2_v2020 = "8.2_v2020";

        public const string COL_8_3 = "8.3";
        public const string COL_8_3_1 = "8.3.1";
        public const string COL_8_4 = "8.4";
        public const string COL_8_4_1 = "8.4.1";

        public const string COL_9 = "9";

        public const string COL_9_1 = "9.1";
        public const string COL_9_1_1 = "9.1.1";
        public const string COL_9_1_1_1 = "9.1.1.1";

        public const string COL_9_2 = "9.2";
        public const string COL_9_2_1 = "9.2.1";
        public const string COL_9_2_1_1 = "9.2.1.1";

        public const string COL_9_3 = "9.3";
        public const string COL_9_3_1 = "9.3.1";
        public const string COL_9_3_1_1 = "9.3.1.1";

        public const string COL_9_4 = "9.4";
        public const string COL_9_4_1 = "9.4.1";
        public const string COL_9_4_1_1 = "9.4.1.1";

        public const string COL_9_5 = "9.5";

        public const string COL_9_6 = "9.6";
        public const string COL_9_6_1 = "9.6.1";

        public const string COL_9_7 = "9.7";
        public const string COL_9_7_1 = "9.7.1";

        public const string COL_9_8 = "9.8";

        public const string COL_10 = "10";

        public const string COL_10_1 = "10.1";
        public const string COL_10_1_1 = "10.1.1";
        public const string COL_10_1_2 = "10.1.2";

        public const string COL_10_2 = "10.2";

        public const string COL_10_3 = "10.3";

        public const string COL_10_4 = "10.4";

        public const string COL_10_5 = "10.5";

        public const string COL_10_6 = "10.6";

        public const string COL_10_7 = "10.7";
        public const string COL_10_7_1 = "10.7.1";
        public const string COL_10_7_2 = "10.7.2";
        public const string COL_10_7_2_1 = "10.7.2.1";
        /// <summary>
        /// This key is five levels deep, the same depth as COL_2_1_3_1_1.
        /// </summary>
        public const string COL_10_7_2_1_1 = "10.7.2.1.1";
        public const string COL_10_7_3 = "10.7.3";

        public const string COL_10_8 = "10.8";

        public const string COL_10_9 = "10.9";

        /// <summary>
        /// "10.10" is a different key from COL_10_1, whose value is "10.1", yet read as a decimal
        /// it would equal 10.1. These keys therefore have to stay strings to stay distinct.
        /// </summary>
        public const string COL_10_10 = "10.10";

        public const string COL_10_11 = "10.11";


        public const string COL_11 = "11";

        public const string COL_11_1 = "11.1";
        public const string COL_11_1_1 = "11.1.1";

        public const string COL_11_2 = "11.2";

        public const string COL_11_3 = "11.3";
        public const string COL_11_3_1 = "11.3.1";
        public const string COL_11_3_2 = "11.3.2";


        public const string COL_11_4 = "11.4";

        public const string COL_11_5 = "11.5";

        public const string COL_11_6 = "11.6";

        public const string COL_12 = "12";

        public const string COL_12_1 = "12.1";
        public const string COL_12_1_1 = "12.1.1";
        public const string COL_12_1_1_1 = "12.1.1.1";

        public const string COL_12_2 = "12.2";
        public const string COL_12_2_1 = "12.2.1";
        public const string COL_12_2_1_1 = "12.2.1.1";

        public const string COL_12_3 = "12.3";
        public const string COL_12_3_1 = "12.3.1";
        public const string COL_12_3_2 = "12.3.2";

        public const string COL_12_4 = "12.4";
        public const string COL_12_4_1 = "12.4.1";
        public const string COL_12_4_2 = "12.4.2";

        public const string COL_12_5 = "12.5";
        public const string COL_12_5_1 = "12.5.1";

        public const string COL_12_6 = "12.6";
        public const string COL_12_6_1 = "12.6.1";

        public const string COL_12_7 = "12.7";
        public const string COL_12_7_1 = "12.7.1";

        public const string COL_12_8 = "12.8";
        public const string COL_12_8_1 = "12.8.1";

        /// <summary>
        /// Sections 13 to 16 have no top-level key such as "13", and their keys start at the first
        /// sub-position. Sections 1 to 12, by contrast, each have one, from COL_1 to COL_12.
        /// </summary>
        public const string COL_13_1 = "13.1";
        public const string COL_13_2 = "13.2";
        public const string COL_13_3 = "13.3";
        public const string COL_13_4 = "13.4";
        public const string COL_13_5 = "13.5";
        public const string COL_13_6 = "13.6";
        public const string COL_13_7 = "13.7";

        public const string COL_14_1 = "14.1";
        public const string COL_14_2 = "14.2";

        public const string COL_14_3 = "14.3";
        public const string COL_14_3_1 = "14.3.1";
        public const string COL_14_3_2 = "14.3.2";
        public const string COL_14_3_3 = "14.3.3";
        public const string COL_14_4 = "14.4";

        public const string COL_15_1 = "15.1";
        public const string COL_15_1_1 = "15.1.1";
        public const string COL_15_2 = "15.2";

        /// <summary>
        /// The section 16 keys pair by name with the three texts NAME_SYMBOL_16_1 to
        /// NAME_SYMBOL_16_3.
        /// </summary>
        public const string COL_16_1 = "16.1";
        public const string COL_16_2 = "16.2";
        public const string COL_16_3 = "16.3";

        #endregion
    }
}
