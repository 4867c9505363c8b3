/*
 * Holds the fixed Polish footnote and endnote texts for the multi-year forecast report as string
 * constants, plus one selector that picks a variant of the second endnote from the planning
 * document header. Public constants are compile-time values, so code that references them gets the
 * text built in and must be rebuilt when a text changes. GetEndNote2 holds the only logic here: it
 * maps a numeric code in the header to one of three ENDNOTE_2_* headings and otherwise returns an
 * empty string.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020Covid
{
    /// <summary>
    /// Being abstract, the class cannot be instantiated directly, so its members are reached
    /// through the type name.
    /// </summary>
    public abstract class FootnoteContent
    {
        /// <summary>
        /// FOOTNOTE_1 to FOOTNOTE_11 are numbered texts. Several are joined from literals with +,
        /// which adds no separator, so each piece must carry its own spacing.
        /// </summary>
        public const string FOOTNOTE_1 = "Wzór może być stosowany także w układzie pionowym, " +
            "w którym poszczególne pozycje są przedstawione w kolumnach, a lata w wierszach.";
        public const string FOOTNOTE_2 = "Zgodnie z art. 227 ustawy z dnia 27 sierpnia 2009 r. o finansach publicznych " +
            "(Dz. U. z 2019 r. poz. 869, z późn. zm.), zwanej dalej „ustawą”, " +
            "wieloletnia prognoza finansowa obejmuje okres roku budżetowego oraz co najmniej trzech kolejnych lat." +
            " W sytuacji dłuższego okresu prognozowania finansowego wzór stosuje się dla lat wykraczających poza " +
            "minimalny (4-letni) okres prognozy wynikający z art. 227 ustawy.";
        public const string FOOTNOTE_3 = "W pozycji wykazuje się dochody o charakterze celowym, które jednostka otrzymuje od podmiotów zewnętrznych. " +
            "W szczególności pozycja obejmuje dotacje celowe z budżetu państwa na zadania bieżące oraz dotacje " +
            "i środki na finansowanie wydatków bieżących na realizację zadań finansowanych z udziałem środków, " +
            "o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy. W pozycji nie wykazuje się natomiast dochodów związanych ze szczególnymi " +
            "zasadami wykonywania budżetu jednostki wynikającymi z odrębnych ustaw, " +
            "o których mowa w art. 237 ust. 1 ustawy.";
        public const string FOOTNOTE_4 = "W pozycji wykazuje się pozostałe dochody bieżące w szczególności kwoty podatków i opłat lokalnych.";
        public const string FOOTNOTE_5 = "Inne przeznaczenie nadwyżki budżetowej wymaga określenia w objaśnieniach do wieloletniej prognozy" +
            " finansowej.";
        public const string FOOTNOTE_6 = "W pozycji należy ująć środki pieniężne znajdujące się na rachunku budżetu pochodzące z nadwyżek poprzednich budżetów, " +
            "łącznie z niewykorzystanymi środkami, o których mowa w art. 217 ust. 2 pkt 8 ustawy.";
        public const string FOOTNOTE_7 = "W pozycji należy ująć w szczególności przychody pochodzące z prywatyzacji majątku jednostki samorządu terytorialnego.";
        public const string FOOTNOTE_8 = "Skorygowanie o środki dotyczy określonego w art. 242 ustawy powiększenia o odpowiednie dla roku prognozy przychody " +
            "wskazane w art. 217 ust. 2 ustawy. Skutki finansowe wyłączeń ograniczenia, o którym mowa w art. 242 ustawy, zawarte w innych ustawach należy ująć w objaśnieniach dołączanych do wieloletniej prognozy finansowej zgodnie z art. 226 ust. 2a ustawy.";
        public const string FOOTNOTE_9 = "W pozycji należy ująć kwoty wydatków bieżących, o które zostają pomniejszone wydatki bieżące budżetu " +
            "przy wyliczaniu limitu spłaty zobowiązań określonego po prawej stronie nierówności we wzorze, o którym mowa w art. 243 ustawy, na podstawie odrębnych ustaw, " +
            "bez wydatków bieżących na obsługę długu." +
            "W szczególności należy ująć wydatki poniesione w celu realizacji zadań związanych z przeciwdziałaniem COVID-19.";
        public const string FOOTNOTE_10 = "Pozycje sekcji 11 wykazują wyłącznie jednostki emitujące obligacje przychodowe.";
        public const string FOOTNOTE_11 = "Pozycje sekcji 12 wykazują wyłącznie jednostki objęte procedurą wynikającą z art. 240a lub art. 240b ustawy.";

        /// <summary>
        /// ENDNOTE_1 is one literal, so any edit keeps it on a single string with no joins.
        /// </summary>
        public const string ENDNOTE_1 = "Informacje zawarte w tej części wieloletniej prognozy finansowej, w tym o spełnieniu relacji określonej w art. 243 ustawy zostaną automatycznie wygenerowane przez aplikację wskazaną przez Ministra Finansów, o której mowa w § 4 ust. 1 rozporządzenia, na podstawie danych historycznych oraz prognozowanych przez jednostkę samorządu terytorialnego.Automatyczne wyliczenia danych na podstawie wartości historycznych i prognozowanych przez jednostkę samorządu terytorialnego dotyczą w szczególności także pozycji 8.3–8.3.1 i pozycji z sekcji 12.";
        public const string ENDNOTE_2 = "Należy wykazać jedną z podstaw prawnych: art. 240a ust. 4/ art. 240a ust. 8/ art. 240b ustawy, określającą procedurę, " +
            "jaką objęta jest jednostka samorządu terytorialnego.";
        /// <summary>
        /// Text attached to positions marked with the "x" symbol in the report.
        /// </summary>
        public const string ENDNOTE_X = "pozycje oznaczone symbolem „x” sporządza się na okres prognozy kwoty długu, zgodnie z art." +
            " 227 ust. 2 ustawy. Okres ten nie podlega wydłużeniu w sytuacji planowania wydatków z tytułu niewymagalnych poręczeń i" +
            " gwarancji.W przypadku planowania wydatków z tytułu niewymagalnych poręczeń i gwarancji w okresie dłuższym" +
            " niż okres, na który zaciągnięto oraz planuje się zaciągnąć zobowiązania dłużne, " +
            "informację o wydatkach z tytułu niewymagalnych poręczeń i gwarancji, wykraczających poza wspomniany okres," +
            " należy zamieścić w objaśnieniach do wieloletniej prognozy finansowej.";

        /// <summary>
        /// ENDNOTE_2_1, ENDNOTE_2_2 and ENDNOTE_2_3 are not used directly as footnotes; GetEndNote2
        /// returns them for header codes 1, 2 and 3.
        /// </summary>
        public const string ENDNOTE_2_1 = "Stopnie relacji określonych w art. 242-244 ustawy w przypadku określonym w art. 240a ust. 4 ustawy";
        public const string ENDNOTE_2_2 = "Stopnie niezachowania relacji określonych w art. 242-244 ustawy w przypadku określonym w art. 240a ust. 8 ustawy";
        public const string ENDNOTE_2_3 = "Stopnie niezachowania relacji określonych w art. 242-244 ustawy w przypadku określonym w art. 240b ustawy";


        /// <summary>
        /// Returns the ENDNOTE_2_* heading that matches PodstawaPrawnaProcNaprawczejWPF in the
        /// document header. For example, a code of 2 returns ENDNOTE_2_2. A code of 0, a negative
        /// code, a code of 4 or more, or a document or header that fails IsNotNull all give
        /// string.Empty.
        /// </summary>
        public static string GetEndNote2(PlaningDocumentModel document)
        {
            // Both the document and its header are checked before the header is read, so a missing
            // header gives the empty result rather than a dereference.
            if (document.IsNotNull() && document.Header.IsNotNull())
            {
                if (document.Header.PodstawaPrawnaProcNaprawczejWPF > 0)
                {
                    // The switch has no default branch, so codes above 3 fall through to the
                    // empty-string return below.
                    switch (document.Header.PodstawaPrawnaProcNaprawczejWPF)
                    {
                        case 1:
                            return ENDNOTE_2_1;
                        case 2:
                            return ENDNOTE_2_2;
                        case 3:
                            return ENDNOTE_2_3;
                    }
                }
            }
            // Callers get an empty string, never null, when no variant applies.
            return string.Empty;
        }

    }
}
