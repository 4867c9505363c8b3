/*
 * Builds one report table as an XElement: an optional column-width row, a header row, then
 * numbered position rows 1 to 16 in a fixed order, each produced by a row-description generator
 * created fresh for each call. Some positions have labels with embedded footnote references.
 * Private helpers build those labels as arrays of text fragments, with index markers from a
 * SplitIndexDrawer placed between them. IndexManager supplies each index's number and id.
 * GenerateTable stores the split-table model before any helper runs, because every helper reads
 * its footnote flag. The detail rows under positions 15 and 16 appear only when the document calls
 * for them.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport.Table_11_From;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport.ContentGenerator;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport.Indexes;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport.SplitTable;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport
{
    /// <summary>
    /// Generates the rows of the forecast table; GetVersion and Row8_2_DescriptionWithIndexes are
    /// virtual, so a subclass can change the version tag and the label of position 8.2 without
    /// repeating the rest of the row sequence.
    /// </summary>
    public class ReportRowsGeneratorBase
    {
        /// <summary>
        /// Assigned only inside GenerateTable from options.WpfForecast, so it stays null until the
        /// first table is generated and then holds the options of the latest call.
        /// </summary>
        public WpfForecastOptions ForecastOptions { get; private set; }
        /// <summary>
        /// Injected through the constructor and also handed to the header generator and the index
        /// service there, so replacing it through the setter later does not reach those two
        /// collaborators.
        /// </summary>
        public IGeneratorCommonHelper htmlGenerator { get; set; }
        /// <summary>
        /// Overwritten on every GenerateTable call; the description helpers read IsFootnoteEnabled
        /// from it, so it must be assigned before they run, as GenerateTable does before it builds
        /// any row.
        /// </summary>
        public WpfForecastSplitTableModel splitTable { get; set; }
        public ISplitIndexDrawManager splitIndexManager { get; set; }

        public XElement GetReportTitle { get; set; }
       
        /// <summary>
        /// Created once per instance and used both for the header row and for every index lookup,
        /// so all index numbers and ids in one table come from the same service.
        /// </summary>
        public IAttachment1IndexesService IndexManager { get; }
        /// <summary>
        /// Passed to each row-description generator created in GenerateTable; it is read-only after
        /// construction.
        /// </summary>
        public IPositionValueFormater PositionValueFormater { get;  }

        /// <summary>
        /// Asked once per table whether the detail rows of position 15 are shown.
        /// </summary>
        readonly ISectoin15VisibleManager section15VisibleManage;

        readonly WpfForecastHeaderGenerator headerGenerator;

        /// <summary>
        /// Base implementation returns "base"; subclasses can override it to report their own
        /// version tag.
        /// </summary>
        public virtual string GetVersion() => "base";

        /// <summary>
        /// Only the HTML/Word helper is injected; the section-15 manager, value formatter, header
        /// generator and index service are created here as concrete types, and the last two receive
        /// the same helper.
        /// </summary>
        public ReportRowsGeneratorBase(IGeneratorCommonHelper htmlGenerator)
        {
            this.htmlGenerator = htmlGenerator;
            this.section15VisibleManage = new Sectoin15VisibleManager();
            this.PositionValueFormater = new WPFPositionValueFormaterVer2();
            this.headerGenerator = new WpfForecastHeaderGenerator(htmlGenerator);
            this.IndexManager = new Attachment1IndexesService(htmlGenerator);

        }

        /// <summary>
        /// Appends rows strictly in call order, so the order of the Add calls below is the order of
        /// positions in the output; nothing is sorted or removed afterwards, and the filled table
        /// is returned.
        /// </summary>
        public XElement GenerateTable(WpfReportOptions options, PlaningDocumentModel document, WpfForecastSplitTableModel splitTable)
        {
            // options must be non-null here, because WpfForecast is read from it before any row is
            // built.
            ForecastOptions = options.WpfForecast;
            // Uses the splitTable parameter and the document of this call, so the row values
            // always come from the current arguments and not from an earlier call.
            var fr = new WpfForecastRowDescriptionGeneator(htmlGenerator, splitTable, document, PositionValueFormater);
            // Bold left alignment for the position 10 heading; indentLeft, with its second
            // argument 9 passed as is, is the format used by the multi-fragment labels of 8.2,
            // 9.6, 15 and 16.
            var rowIndent = TableColumnFormatOptions.GetColumnAlignLeftBold(true);
            var indentLeft = TableColumnFormatOptions.GetColumnAlignLeft(true, 9);

            var totalTable = htmlGenerator.CreateWordTable();
            this.splitTable = splitTable;

            // The column-divider row is always built, but it is only added when the helper reports
            // ShouldAddWordColumnWidht, so with that flag off the header row is the first row of
            // the table.
            var row1 = headerGenerator.CreateRowWordColumnDivid(splitTable);
            if (htmlGenerator.ShouldAddWordColumnWidht)
                totalTable.Add(row1);

            // The header needs IndexManager because its column descriptions carry index references
            // of their own.
            var headerRow = headerGenerator.TableHeaderDescriptionColumns(splitTable, IndexManager);
            totalTable.Add(headerRow);

            // One shared marker object with upper index "x" is passed to many rows; it is never
            // modified, so every row that receives it renders the same "x" mark.
            IndexModelRender x = new IndexModelRender { IndexUpper = "x" };

            totalTable.Add(fr.RowLevel_1("1", "Dochody ogółem", x));
            totalTable.Add(fr.RowLevel_2("1.1", "Dochody bieżące", x));
            totalTable.Add(fr.RowSummaryInThis("w tym:", TableColumnFormatOptions.GetColumnAlignLeft(true)));
            totalTable.Add(fr.RowLevel_3("1.1.1", "dochody z tytułu udziału we wpływach z podatku dochodowego od osób fizycznych"));
            totalTable.Add(fr.RowLevel_3("1.1.2", "dochody z tytułu udziału we wpływach z podatku dochodowego od osób prawnych"));
            // The local only names the index number that is looked up for position 1.1.3; later
            // positions pass their index numbers as literals.
            var indexNumber = 3;
            totalTable.Add(fr.RowLevel_3("1.1.3", "podatki i opłaty", GetIndexModelRenderForNumber(indexNumber)));
            totalTable.Add(fr.RowLevel_4("1.1.3.1", "z podatku od nieruchomości"));
            totalTable.Add(fr.RowLevel_3("1.1.4", "z subwencji ogólnej"));
            totalTable.Add(fr.RowLevel_3("1.1.5", "z tytułu dotacji i środków przeznaczonych na cele bieżące"));
            totalTable.Add(fr.RowLevel_2("1.2", "Dochody majątkowe", x));
            totalTable.Add(fr.RowSummaryInThis("w tym:", TableColumnFormatOptions.GetColumnAlignLeft(true)));
            totalTable.Add(fr.RowLevel_3("1.2.1", "ze sprzedaży majątku", x));
            totalTable.Add(fr.RowLevel_3("1.2.2", "z tytułu dotacji oraz środków przeznaczonych na inwestycje"));
            totalTable.Add(fr.RowLevel_1("2", "Wydatki ogółem", x));
            totalTable.Add(fr.RowLevel_2("2.1", "Wydatki bieżące", x));

            // Sub-headings "w tym:" use different generator methods (RowSummaryInThis,
            // RowLevel_2_Summary, RowLevel_2 with an empty number), each keeping the formatting
            // that method gives.
            totalTable.Add(fr.RowLevel_2_Summary("w tym:"));
            totalTable.Add(fr.RowLevel_3("2.1.1", "z tytułu poręczeń i gwarancji", x));
            totalTable.Add(fr.RowLevel_4("2.1.1.1", "w tym: gwarancje i poręczenia podlegające wyłączeniu z limitu spłaty zobowiązań, o którym mowa w art. 243 ustawy", x));
            totalTable.Add(fr.RowLevel_3("2.1.2", "na spłatę przejętych zobowiązań samodzielnego publicznego zakładu opieki zdrowotnej przekształconego na zasadach określonych w przepisach o działalności leczniczej, w wysokości w jakiej nie podlegają sfinansowaniu dotacją z budżetu państwa", GetIndexModelRenderForNumber(4)));
            totalTable.Add(fr.RowLevel_3("2.1.3", "wydatki na obsługę długu", x));

            totalTable.Add(fr.RowLevel_2_Summary("w tym:"));
            totalTable.Add(fr.RowLevel_4("2.1.3.1", "w tym odsetki i dyskonto określone w art. 243 ust. 1 ustawy lub art. 169 ust. 1 ufp z 2005 r", x));
            totalTable.Add(fr.RowLevel_2("", "w tym:", null, null, true));
            totalTable.Add(fr.RowLevel_4("2.1.3.1.1", "odsetki i dyskonto podlegające wyłączeniu z limitu spłaty zobowiązań, o którym mowa w art. 243 ustawy, w terminie nie dłuższym niż 90 dni po zakończeniu programu, projektu lub zadania i otrzymaniu refundacji z tych środków (bez odsetek i dyskonta od zobowiązań na wkład krajowy)", x));
            totalTable.Add(fr.RowLevel_4("2.1.3.1.2", "odsetki i dyskonto podlegające wyłączeniu z limitu spłaty zobowiązań, o którym mowa w art. 243 ustawy, z tytułu zobowiązań zaciągniętych na wkład krajowy", x));
            totalTable.Add(fr.RowLevel_2("2.2", "Wydatki majątkowe", x));
            totalTable.Add(fr.RowLevel_1("3", "Wynik budżetu", x));
            totalTable.Add(fr.RowLevel_1("4", "Przychody budżetu", x));
            totalTable.Add(fr.RowLevel_2("4.1", "Nadwyżka budżetowa z lat ubiegłych", x));
            totalTable.Add(fr.RowLevel_3("4.1.1", "w tym na pokrycie deficytu budżetu", x));
            totalTable.Add(fr.RowLevel_2("4.2", "Wolne środki, o których mowa w art. 217 ust.2 pkt 6 ustawy", x));
            totalTable.Add(fr.RowLevel_3("4.2.1", "w tym na pokrycie deficytu budżetu", x));
            totalTable.Add(fr.RowLevel_2("4.3", "Kredyty, pożyczki, emisja papierów wartościowych", x));
            totalTable.Add(fr.RowLevel_3("4.3.1", "w tym na pokrycie deficytu budżetu", x));

            // GetIndexModelRenderForNumber returns a new object on each call, so setting
            // IndexUpper to " x" here changes only this row and leaves the shared x marker
            // untouched; the row then shows footnote index 5 together with the x mark.
            var position44 = GetIndexModelRenderForNumber(5);
            position44.IndexUpper = " x";
            totalTable.Add(fr.RowLevel_2("4.4", "Inne przychody niezwiązane z zaciągnięciem długu", position44));
            totalTable.Add(fr.RowLevel_3("4.4.1", "w tym na pokrycie deficytu budżetu", x));
            totalTable.Add(fr.RowLevel_1("5", "Rozchody budżetu", x));
            totalTable.Add(fr.RowLevel_2("5.1", "Spłaty rat kapitałowych kredytów i pożyczek oraz wykup papierów wartościowych"));
            totalTable.Add(fr.RowSummaryInThis("w tym:"));
            totalTable.Add(fr.RowLevel_3("5.1.1", "w tym łączna kwota przypadających na dany rok kwot ustawowych wyłączeń z limitu spłaty zobowiązań, o którym mowa w art. 243 ustawy", x));
            totalTable.Add(fr.RowLevel_4("5.1.1.1", "kwota przypadających na dany rok kwot wyłączeń określonych w art. 243 ust. 3 ustawy", x));
            totalTable.Add(fr.RowLevel_4("5.1.1.2", "kwota przypadających na dany rok kwot wyłączeń określonych w art. 243 ust. 3a ustawy", x));

            var position5115 = GetIndexModelRenderForNumber(5);
            position5115.IndexUpper = " x";
            totalTable.Add(fr.RowLevel_4("5.1.1.3", "kwota przypadających na dany rok kwot ustawowych wyłączeń innych niż określone w art. 243 ustawy", position5115));
            totalTable.Add(fr.RowLevel_2("5.2", "Inne rozchody niezwiązane ze spłatą długu"));
            totalTable.Add(fr.RowLevel_1("6", "Kwota długu", x));
            totalTable.Add(fr.RowLevel_1("7", "Kwota zobowiązań wynikających z przejęcia przez jednostkę samorządu terytorialnego zobowiązań po likwidowanych i przekształcanych jednostkach zaliczanych do sektora finansów publicznych"));
            // Section headings 8, 9, 11, 13 and 14 are summary rows with the position number
            // written into the text, not passed as a separate number argument.
            totalTable.Add(fr.RowSummaryInThis("8. Relacja zrównoważenia wydatków bieżących, o której mowa w art. 242 ustawy"));
            totalTable.Add(fr.RowLevel_2("8.1", "Różnica między dochodami bieżącymi a wydatkami bieżącymi"));


            // The label of 8.2 is a fragment array with two index markers, built by a virtual
            // method so a subclass can supply different wording or indexes.
            totalTable.Add(fr.RowLevel_2("8.2", Row8_2_DescriptionWithIndexes(indentLeft)));


            totalTable.Add(fr.RowSummaryInThis("9. Wskaźnik spłaty zobowiązań"));
            totalTable.Add(fr.RowLevel_2("9.1", "Wskaźnik planowanej łącznej kwoty spłaty zobowiązań, o której mowa w art. 243 ust. 1 ustawy do dochodów, bez uwzględnienia zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego i bez uwzględniania ustawowych wyłączeń przypadających na dany rok", x));
            totalTable.Add(fr.RowLevel_2("9.2", "Wskaźnik planowanej łącznej kwoty spłaty zobowiązań, o której mowa w art. 243 ust. 1 ustawy do dochodów, bez uwzględnienia zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego, po uwzględnieniu ustawowych wyłączeń przypadających na dany rok", x));
            totalTable.Add(fr.RowLevel_2("9.3", "Kwota zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego przypadających do spłaty w danym roku budżetowym, podlegająca doliczeniu zgodnie z art. 244 ustawy", x));
            totalTable.Add(fr.RowLevel_2("9.4", "Wskaźnik planowanej łącznej kwoty spłaty zobowiązań, o której mowa w art. 243 ust. 1 ustawy do dochodów, po uwzględnieniu zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego oraz po uwzględnieniu ustawowych wyłączeń przypadających na dany rok", x));
            totalTable.Add(fr.RowLevel_2("9.5", "Wskaźnik dochodów bieżących powiększonych o dochody ze sprzedaży majątku oraz pomniejszonych o wydatki bieżące, do dochodów budżetu, ustalony dla danego roku (wskaźnik jednoroczny)", x));
            totalTable.Add(fr.RowLevel_2("9.6", Row9_6_DescriptionWithIndex8(indentLeft)));
            totalTable.Add(fr.RowLevel_3("9.6.1", "Dopuszczalny wskaźnik spłaty zobowiązań określony w art. 243 ustawy, po uwzględnieniu ustawowych wyłączeń, obliczony w oparciu o wykonanie roku poprzedzającego pierwszy rok prognozy (wskaźnik ustalony w oparciu o średnią arytmetyczną z 3 poprzednich lat)", x));
            totalTable.Add(fr.RowLevel_2("9.7", "Informacja o spełnieniu wskaźnika spłaty zobowiązań określonego w art. 243 ustawy, po uwzględnieniu zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego oraz po uwzględnieniu ustawowych wyłączeń, obliczonego w oparciu o plan 3 kwartałów roku poprzedzającego rok budżetowy", x));
            totalTable.Add(fr.RowLevel_3("9.7.1", "Informacja o spełnieniu wskaźnika spłaty zobowiązań określonego w art. 243 ustawy, po uwzględnieniu zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego oraz po uwzględnieniu ustawowych wyłączeń, obliczonego w oparciu o wykonanie roku poprzedzającego rok budżetowy", x));
            // The position 10 heading is passed as fragments so that the index marker sits between
            // the title and " w tym na:"; rowIndent is used both inside the fragments and for the
            // row itself.
            totalTable.Add(fr.RowSummaryLevel1InThisObjects(Position_10_0DescriptionWitIndex(rowIndent), rowIndent));


            totalTable.Add(fr.RowLevel_2("10.1", "Spłaty kredytów, pożyczek i wykup papierów wartościowych"));

            totalTable.Add(fr.RowSummaryInThis("11. Informacje uzupełniające o wybranych rodzajach wydatków budżetowych"));
            totalTable.Add(fr.RowLevel_2("11.1", "Informacje uzupełniające o wybranych rodzajach wydatków budżetowych"));
            var position11_2 = GetIndexModelRenderForNumber(11);
            totalTable.Add(fr.RowLevel_2("11.2", "Wydatki związane z funkcjonowaniem organów jednostki samorządu terytorialnego", position11_2));
            totalTable.Add(fr.RowLevel_2("11.3", "Wydatki objęte limitem, o którym mowa w art. 226 ust. 3 pkt 4 ustawy"));
            totalTable.Add(fr.RowLevel_3("11.3.1", "bieżące"));
            totalTable.Add(fr.RowLevel_3("11.3.2", "majątkowe"));
            var position11_4 = GetIndexModelRenderForNumber(12);

            totalTable.Add(fr.RowLevel_2("11.4", "Wydatki inwestycyjne kontynuowane", position11_4));
            var position11_5 = GetIndexModelRenderForNumber(13);

            totalTable.Add(fr.RowLevel_2("11.5", "Nowe wydatki inwestycyjne", position11_5));
            totalTable.Add(fr.RowLevel_2("11.6", "Wydatki majątkowe w formie dotacji"));
            // Unlike the other section headings, section 12 gets an explicit bold left-aligned
            // format.
            totalTable.Add(fr.RowSummaryInThis("12. Finansowanie programów, projektów lub zadań realizowanych z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy", TableColumnFormatOptions.GetColumnAlignLeftBold(true)));
            totalTable.Add(fr.RowLevel_2("12.1", "Dochody bieżące  na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy"));
            totalTable.Add(fr.RowLevel_3("12.1.1", "środki określone w art. 5 ust. 1 pkt 2 ustawy"));
            totalTable.Add(fr.RowLevel_3("12.1.1.1", "środki określone w art. 5 ust. 1 pkt 2 ustawy wynikające wyłącznie z  zawartych umów na realizację programu, projektu lub zadania", GetIndexModelRenderForNumber(14)));
            totalTable.Add(fr.RowLevel_2("12.2", " Dochody majątkowe  na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy"));
            totalTable.Add(fr.RowLevel_3("12.2.1", "środki określone w art. 5 ust. 1 pkt 2 ustawy"));
            totalTable.Add(fr.RowLevel_3("12.2.1.1", "środki określone w art. 5 ust. 1 pkt 2 ustawy wynikające wyłącznie z zawartych umów na realizację programu, projektu lub zadania"));
            totalTable.Add(fr.RowLevel_2("12.3", " Wydatki bieżące na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy"));
            totalTable.Add(fr.RowLevel_3("12.3.1", "finansowane środkami określonymi w art. 5 ust. 1 pkt 2 ustawy"));
            totalTable.Add(fr.RowLevel_3("12.3.2", " Wydatki bieżące na realizację programu, projektu lub zadania wynikające wyłącznie z zawartych umów z podmiotem dysponującym środkami, o których mowa w art. 5 ust. 1 pkt 2 ustawy"));
            totalTable.Add(fr.RowLevel_2("12.4", " Wydatki majątkowe na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy"));
            totalTable.Add(fr.RowLevel_3("12.4.1", "finansowane środkami określonymi w art. 5 ust. 1 pkt 2 ustawy"));
            totalTable.Add(fr.RowLevel_3("12.4.2", " Wydatki majątkowe na realizację programu, projektu lub zadania wynikające wyłącznie z zawartych umów z podmiotem dysponującym środkami, o których mowa w art. 5 ust. 1 pkt 2 ustawy"));
            totalTable.Add(fr.RowLevel_2("12.5", "Wydatki na wkład krajowy w związku z umową na realizację programu, projektu lub zadania finansowanego z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 ustawy bez względu na stopień finansowania tymi środkami "));
            totalTable.Add(fr.RowLevel_3("12.5.1", "w związku z już zawartą umową na realizację programu, projektu lub zadania"));
            totalTable.Add(fr.RowLevel_2("12.6", " Wydatki na wkład krajowy w związku z zawartą po dniu 1 stycznia 2013 r. umową na realizację programu, projektu lub zadania finansowanego w co najmniej 60% środkami, o których mowa w art. 5 ust. 1 pkt 2 ustawy", GetIndexModelRenderForNumber(15)));
            totalTable.Add(fr.RowLevel_3("12.6.1", "  w tym w związku z już zawartą umową na realizację programu, projektu lub zadania"));
            totalTable.Add(fr.RowLevel_2("12.7", " Przychody z tytułu kredytów, pożyczek, emisji papierów wartościowych powstające w związku z umową na realizację programu, projektu lub zadania finansowanego z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 ustawy bez względu na stopień finansowania tymi środkami "));
            totalTable.Add(fr.RowLevel_3("12.7.1", "w tym w związku z już zawartą umową na realizację programu, projektu lub zadania"));
            totalTable.Add(fr.RowLevel_2("12.8", " Przychody z tytułu kredytów, pożyczek, emisji papierów wartościowych powstające w związku z zawartą po dniu 1 stycznia 2013 r. umową na realizację programu, projektu lub zadania finansowanego w co najmniej 60% środkami, o których mowa w art. 5 ust. 1 pkt 2 ustawy"));
            totalTable.Add(fr.RowLevel_3("12.8.1", "w związku z już zawartą umową na realizację programu, projektu lub zadania"));
            totalTable.Add(fr.RowSummaryInThis("13. Kwoty dotyczące przejęcia i spłaty zobowiązań po samodzielnych publicznych zakładach opieki zdrowotnej oraz pokrycia ujemnego wyniku"));
            totalTable.Add(fr.RowLevel_2("13.1", "Kwota zobowiązań wynikających z przejęcia przez jednostkę samorządu terytorialnego zobowiązań po likwidowanych i przekształcanych samodzielnych zakładach opieki zdrowotnej"));
            totalTable.Add(fr.RowLevel_2("13.2", "Dochody budżetowe z\u00A0tytułu dotacji celowej z\u00A0budżetu państwa, o\u00A0której mowa w\u00A0art.\u00A0196\u00A0ustawy z\u00A0dnia 15\u00A0kwietnia 2011\u00A0r. o\u00A0działalności leczniczej (Dz.U. z 2013 r. poz.\u00A0217, z\u00A0późn. zm.)"));
            totalTable.Add(fr.RowLevel_2("13.3", "Wysokość zobowiązań podlegających umorzeniu, o którym mowa w art. 190 ustawy o działalności leczniczej"));
            totalTable.Add(fr.RowLevel_2("13.4", "Wydatki na spłatę przejętych zobowiązań samodzielnego publicznego zakładu opieki zdrowotnej przekształconego na zasadach określonych w przepisach  o działalności leczniczej"));
            totalTable.Add(fr.RowLevel_2("13.5", "Wydatki na spłatę przejętych zobowiązań samodzielnego publicznego zakładu opieki zdrowotnej likwidowanego na zasadach określonych w przepisach  o działalności leczniczej"));
            totalTable.Add(fr.RowLevel_2("13.6", "Wydatki na spłatę zobowiązań samodzielnego publicznego zakładu opieki zdrowotnej przejętych do końca 2011 r. na podstawie przepisów o zakładach opieki zdrowotnej"));
            totalTable.Add(fr.RowLevel_2("13.7", "Wydatki bieżące na pokrycie ujemnego wyniku finansowego samodzielnego publicznego zakładu opieki zdrowotnej"));

            totalTable.Add(fr.RowSummaryInThis("14. Dane uzupełniające o długu i jego spłacie"));
            totalTable.Add(fr.RowLevel_2("14.1", " Spłaty rat kapitałowych oraz wykup papierów wartościowych, o których mowa w pkt. 5.1., wynikające wyłącznie z tytułu zobowiązań już zaciągniętych"));
            totalTable.Add(fr.RowLevel_2("14.2", "Kwota długu, którego planowana spłata dokona się z wydatków budżetu"));
            totalTable.Add(fr.RowLevel_2("14.3", " Wydatki zmniejszające dług, w tym"));
            totalTable.Add(fr.RowLevel_3("14.3.1", "spłata zobowiązań wymagalnych z lat poprzednich, innych niż w pkt 14.3.3"));
            totalTable.Add(fr.RowLevel_3("14.3.2", "  związane z umowami zaliczanymi do tytułów dłużnych wliczanych do państwowego długu publicznego"));
            totalTable.Add(fr.RowLevel_3("14.3.3", "wypłaty z tytułu wymagalnych poręczeń i gwarancji"));

            totalTable.Add(fr.RowLevel_2("14.4", "Wynik operacji niekasowych wpływających na kwotę długu ( m.in. umorzenia, różnice kursowe)"));
          

            // The position 15 heading is always added, whatever ShowSection15 returns; only the
            // rows below it depend on the manager.
            totalTable.Add(fr.RowSummaryLevel1InThisObjects(GetRowSummaryPosition15(indentLeft)));

            if (section15VisibleManage.ShowSection15(document))
            {
                // A separate "x" marker is created for the section 15 rows; like the shared one it
                // is not modified after creation.
                var x2 = new IndexModelRender { IndexUpper = "x" };
                totalTable.Add(fr.RowLevel_2("15.1", "Środki z przedsięwzięcia gromadzone na rachunku bankowym,  w tym:"));

                totalTable.Add(fr.RowLevel_3("15.1.1", "środki na zaspokojenie roszczeń obligatariuszy", x2));
                totalTable.Add(fr.RowLevel_2("15.2", "Wydatki bieżące z tytułu świadczenia emitenta należnego obligatariuszom,  nieuwzględniane  w limicie spłaty zobowiązań, o którym mowa w art. 243 ustawy", x2));
            }

            // The position 16 heading is always added; only its three detail rows depend on the
            // document header value below.
            totalTable.Add(fr.RowSummaryLevel1InThisObjects(GetRowSummaryPosition16(indentLeft)));

            var po16 = document.Header.PodstawaPrawnaProcNaprawczejWPF;

            // The detail rows 16.1 to 16.3 are added only for a value above zero; zero or a
            // negative value leaves position 16 as a heading row with no details.
            if (po16 > 0)
            {
                totalTable.Add(fr.RowLevel_2("16.1", " Stopień niezachowania relacji zrównoważenia wydatków bieżących, o której mowa w poz. 8.2."));
                totalTable.Add(fr.RowLevel_2("16.2", " Stopień niezachowania wskaźnika spłaty zobowiązań, o którym mowa w poz. 9.7.", x));
                totalTable.Add(fr.RowLevel_2("16.3", " Stopień niezachowania wskaźnika spłaty zobowiązań, o którym mowa w poz. 9.7.1.", x));
            }

            return totalTable;
        }
        private  IndexModelRender GetIndexModelRenderForNumber(int indexNumber)
        {
            var index = IndexManager.GetIndex(indexNumber);
            return new IndexModelRender {IndexNumber = index.Number, IndexIdHash =  index.Id, };
        }
        

        /// <summary>
        /// Builds the 9.6 label in reading order: the first text fragment, the marker for index 8,
        /// the continuation text that begins with a comma, and finally an upper "x" mark. The array
        /// order is the display order.
        /// </summary>
        object[] Row9_6_DescriptionWithIndex8(TableColumnFormatOptions options = null)
        {
            List<object> list = new List<object>();
            var row1 = htmlGenerator.CreateFragment("Dopuszczalny wskaźnik spłaty zobowiązań określony w art. 243 ustawy, po uwzględnieniu ustawowych wyłączeń", options);
            var row2 = htmlGenerator.CreateFragment(" , obliczony w oparciu o plan 3 kwartału roku poprzedzającego pierwszy rok prognozy (wskaźnik ustalony w oparciu o średnią arytmetyczną z 3 poprzednich lat)", options);
            // Each helper creates its own drawer with the current footnote flag, so the marker
            // form follows the splitTable of the ongoing GenerateTable call.
            var indexer = new SplitIndexDrawer(htmlGenerator, splitTable.IsFootnoteEnabled);
            list.Add(row1);
            var m = IndexManager.GetIndex(8);
            // The index number and id are taken from the same lookup, so the marker and its
            // footnote target refer to the same index entry.
            list.Add(indexer.AddIndexOrSub(m.Number, id: m.Id));
            list.Add(row2);
            list.Add(htmlGenerator.CreateUpperIndex("x"));
            return list.ToArray();


        }

        /// <summary>
        /// Builds the position 15 heading: the text "15. " followed by the title, then the marker
        /// for index 16, with no trailing text after the marker.
        /// </summary>
        object[] GetRowSummaryPosition15(TableColumnFormatOptions options = null)
        {
            // The format has one placeholder, so for example "{0}" filled with the title gives
            // "15. Dane dotyczące emitowanych obligacji przychodowych".
            var part1 = string.Format("15. {0}", "Dane dotyczące emitowanych obligacji przychodowych");
            List<object> list = new List<object>();

            var index = IndexManager.GetIndex(16);
            var indexer = new SplitIndexDrawer(htmlGenerator, splitTable.IsFootnoteEnabled);


            list.Add(htmlGenerator.CreateFragment(part1, options));
            list.Add(indexer.AddIndexOrSub(index.Number, id: index.Id));

            return list.ToArray();
        }
        /// <summary>
        /// Builds the 8.2 label as five parts: text, the marker for index 6, text, the marker for
        /// index 7, and closing text. The markers come right after the words they annotate, so
        /// their positions in the list must follow the text order.
        /// </summary>
        protected virtual object[] Row8_2_DescriptionWithIndexes(TableColumnFormatOptions options = null)
        {
            List<object> list = new List<object>();
            var emptyIndent = new TableColumnFormatOptions();
            var p1 = string.Format("Różnica między dochodami bieżącymi, skorygowanymi o środki");

            var p2 = string.Format(" a wydatkami bieżącymi, pomniejszonymi");
            var p3 = string.Format(" o wydatki ");
            // Both index lookups happen before any fragment is added, so a failing lookup leaves
            // no partly built list behind.
            var index1 = IndexManager.GetIndex(6);
            var index2 = IndexManager.GetIndex(7);
            var indexer = new SplitIndexDrawer(htmlGenerator, splitTable.IsFootnoteEnabled);
            list.Add(htmlGenerator.CreateFragment(p1, options));
            list.Add(indexer.AddIndexOrSub(index1.Number, id: index1.Id));
            list.Add(htmlGenerator.CreateFragment(p2, options));
            list.Add(indexer.AddIndexOrSub(index2.Number, id: index2.Id));
            list.Add(htmlGenerator.CreateFragment(p3, options));
            return list.ToArray();
        }

        /// <summary>
        /// Builds the position 10 heading: the numbered title, the marker for index 10, then " w
        /// tym na:", which introduces the rows below it.
        /// </summary>
        object[] Position_10_0DescriptionWitIndex(TableColumnFormatOptions options = null)
        {
            List<object> list = new List<object>();
            var p1 =  "10. Przeznaczenie prognozowanej nadwyżki budżetowej";

            var p2 =  " w tym na:";
            var index = IndexManager.GetIndex(10);
            var indexer = new SplitIndexDrawer(htmlGenerator, splitTable.IsFootnoteEnabled);
            list.Add(htmlGenerator.CreateFragment(p1, options));
            list.Add(indexer.AddIndexOrSub(index.Number, id: index.Id));
            list.Add(htmlGenerator.CreateFragment(p2, options));


            return list.ToArray();
        }
        /// <summary>
        /// Builds the position 16 heading in display order: the title ending with an ellipsis, an
        /// upper "**" mark, the word " ustawy", and the marker for index 17 placed last.
        /// </summary>
        object[] GetRowSummaryPosition16(TableColumnFormatOptions options = null)
        {
            var part1 = string.Format("16. Stopnie niezachowania relacji określonych w art. 242–244 ustawy w przypadku określonym w …");
            var index = IndexManager.GetIndex(17);
            var indexer = new SplitIndexDrawer(htmlGenerator, splitTable.IsFootnoteEnabled);

            List<object> list = new List<object>();

            list.Add(htmlGenerator.CreateFragment(part1, options));
            // The "**" mark is drawn with CreateUpperIndex and not through the drawer, so it does
            // not depend on the footnote flag.
            list.Add(htmlGenerator.CreateUpperIndex("**"));
            list.Add(htmlGenerator.CreateFragment(" ustawy", options));
            list.Add(indexer.AddIndexOrSub(index.Number, id: index.Id));

            return list.ToArray();
        }


    }
}
