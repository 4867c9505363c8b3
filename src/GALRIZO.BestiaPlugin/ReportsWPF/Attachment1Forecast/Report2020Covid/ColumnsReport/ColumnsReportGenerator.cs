/*
 * Builds the element list for the column-layout forecast report. An optional title comes first,
 * then one table per page-header value and fixed footnote paragraphs, and a root of numbered notes
 * comes last. A shared PageHeaderGenerator turns each page value into a cells generator. That
 * generator supplies the column definitions, the header cells and the value cells for its table.
 * The type of the helper decides whether column-definition rows or spacer paragraphs are emitted.
 * Pages that produce no cells are left out, and the separators between the kept tables are
 * adjusted to match.
 */
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020Covid.ColumnsReport
{
    public class ColumnsReportGenerator
    {
        public IEnumerable<XElement> GetColumnsReport(IGeneratorCommonHelper generator,
            PlaningDocumentModel document,
            WpfReportOptions options,
            bool addTitle = false)
        {
            // Fixes the output variant for the whole call. The XML helper gets a column-definition
            // row in each table and no spacer paragraphs. Any other helper gets a
            // non-breaking-space paragraph between pages instead.
            var isXmlCommonHelper = generator is XmlGeneratorCommonHelper;
            var pageHeaderGenerator = new PageHeaderGenerator(generator, document, options);

            List<XElement> results = new List<XElement>();

            // The title fragment is followed by index reference 1, which points at note 1 added at
            // the end of this method.
            if (addTitle)
            {
                var option = TableColumnFormatOptions.GetColumnCenterBold(true);

                var titleParagraph = generator.CreateParagraph(string.Empty, option);
                titleParagraph.Add(generator.CreateFragment("Wieloletnia Prognoza Finansowa", option),
                    generator.CreateIndex(1));

                results.Add(titleParagraph);
            }

            // Each PageHeader enum value yields at most one table, in enum order.
            var values = __Extensions.GetEnumValues<PageHeader>();
            foreach (var value in values)
            {
                var xmlParagraph = generator.CreateWordTable();
                var pageHeaderCellsGenerator = pageHeaderGenerator.GetPageHeaderCellsGenerator(value);
                if (isXmlCommonHelper)
                {
                    var wordTableRow = generator.CreateRowWordColumnDivid();
                    wordTableRow.Add(pageHeaderGenerator.GetColumns(value, pageHeaderCellsGenerator));

                    xmlParagraph.Add(wordTableRow);
                }

                xmlParagraph.Add(pageHeaderGenerator.GetHeaderCells(value, pageHeaderCellsGenerator));
                xmlParagraph.Add(pageHeaderGenerator.GetValuesCells(value, pageHeaderCellsGenerator));


                // A table is kept only if it contains at least one cell element. The cell element
                // is named "komorka" or "td" depending on the helper, so both names are checked.
                var isCreatedTable = xmlParagraph.Descendants().Where(x => x.Name.LocalName == "komorka" || x.Name.LocalName == "td").Count() > 0;
                if (isCreatedTable)
                {
                    results.Add(xmlParagraph);
                }
                // Separators go only between pages, never after the last enum value. A page break
                // follows only a table that was kept, while the spacer paragraph is added even
                // after a skipped page.
                if (values.Last() != value)
                {
                    if (!isXmlCommonHelper)
                        results.Add(generator.CreateParagraph('\u00A0'.ToString()));

                    if (isCreatedTable)
                        results.Add(generator.CreatePageDivide());
                }
            }

            // Drops a trailing page break so the footnotes do not start on a new page. Example
            // with pages A, B and C where C has no cells: the loop ends with A, then break, then
            // B, then break, because C adds nothing. This step removes that final break.
            if (results.Count > 0 && results.Last().Name.LocalName == "akapit")
            {
                if (results.Last().Elements().Where(x => x.Name.LocalName == "podzial-strony").Count() > 0)
                {
                    var lastResult = results.Last();
                    results.Remove(lastResult);
                }
            }


            results.Add(generator.CreateParagraph("* Informacje zawarte w tej części wieloletniej prognozy finansowej, w tym o spełnieniu relacji określonej w art. 243 ustawy zostaną automatycznie wygenerowane przez aplikację wskazaną przez Ministra Finansów, o której mowa w § 4 ust. 1 rozporządzenia, na podstawie danych historycznych oraz prognozowanych przez jednostkę samorządu terytorialnego.Automatyczne wyliczenia danych na podstawie wartości historycznych i prognozowanych przez jednostkę samorządu terytorialnego dotyczą w szczególności także pozycji 8.3–8.3.1 i pozycji z sekcji 12."));
            // The double-asterisk note is added only when the document yields a non-empty end
            // note.
            var endNote = FootnoteContent.GetEndNote2(document);
            if (endNote.IsNotNullOrEmpty())
            {
                results.Add(generator.CreateParagraph("** " + endNote));
            }

            results.Add(generator.CreateParagraph("x - pozycje oznaczone symbolem „x” sporządza się na okres prognozy kwoty długu, zgodnie z art. 227 ust. 2 ustawy. Okres ten nie podlega wydłużeniu w sytuacji planowania wydatków z tytułu niewymagalnych poręczeń i gwarancji.W przypadku planowania wydatków z tytułu niewymagalnych poręczeń i gwarancji w okresie dłuższym niż okres, na który zaciągnięto oraz planuje się zaciągnąć zobowiązania dłużne, informację o wydatkach z tytułu niewymagalnych poręczeń i gwarancji, wykraczających poza wspomniany okres, należy zamieścić w objaśnieniach do wieloletniej prognozy finansowej."));

            // Note numbers must match the index references used elsewhere. Index 1 is used by the
            // title, and footnote "2" is used by the header cell of the fourth forecast year in
            // PageHeaderCellsGenerator, whose description repeats note 2's text.
            var notes = generator.CreateIndexesContentRoot();
            notes.Add(generator.CreateIndexContent(1, "na-stronie", "Wzór może być stosowany także w układzie pionowym, w którym poszczególne pozycje są przedstawione w kolumnach, a lata w wierszach."));
            notes.Add(generator.CreateIndexContent(2, "na-stronie", "Zgodnie z art. 227 ustawy z dnia 27 sierpnia 2009 r. o finansach publicznych (Dz. U. z 2019 r. poz. 869, z późn. zm.), zwanej dalej „ustawą”, wieloletnia prognoza finansowa obejmuje okres roku budżetowego oraz co najmniej trzech kolejnych lat. W sytuacji dłuższego okresu prognozowania finansowego wzór stosuje się dla lat wykraczających poza minimalny (4-letni) okres prognozy wynikający z art. 227 ustawy."));
            notes.Add(generator.CreateIndexContent(3, "na-stronie", "W pozycji wykazuje się dochody o charakterze celowym, które jednostka otrzymuje od podmiotów zewnętrznych. W szczególności pozycja obejmuje dotacje celowe z budżetu państwa na zadania bieżące oraz dotacje i środki na finansowanie wydatków bieżących na realizację zadań finansowanych z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy. W pozycji nie wykazuje się natomiast dochodów związanych ze szczególnymi zasadami wykonywania budżetu jednostki wynikającymi z odrębnych ustaw, o których mowa w art. 237 ust. 1 ustawy."));
            notes.Add(generator.CreateIndexContent(4, "na-stronie", "W pozycji wykazuje się pozostałe dochody bieżące w szczególności kwoty podatków i opłat lokalnych."));
            notes.Add(generator.CreateIndexContent(5, "na-stronie", "Inne przeznaczenie nadwyżki budżetowej wymaga określenia w objaśnieniach do wieloletniej prognozy finansowej."));
            notes.Add(generator.CreateIndexContent(6, "na-stronie", "W pozycji należy ująć środki pieniężne znajdujące się na rachunku budżetu pochodzące z nadwyżek poprzednich budżetów, łącznie z niewykorzystanymi środkami, o których mowa w art. 217 ust. 2 pkt 8 ustawy."));
            notes.Add(generator.CreateIndexContent(7, "na-stronie", "W pozycji należy ująć w szczególności przychody pochodzące z prywatyzacji majątku jednostki samorządu terytorialnego."));
            notes.Add(generator.CreateIndexContent(8, "na-stronie", "Skorygowanie o środki dotyczy określonego w art. 242 ustawy powiększenia o odpowiednie dla roku prognozy przychody wskazane w art. 217 ust. 2 ustawy. Skutki finansowe wyłączeń ograniczenia, o którym mowa w art. 242 ustawy, zawarte w innych ustawach należy ująć w objaśnieniach dołączanych do wieloletniej prognozy finansowej zgodnie z art. 226 ust. 2a ustawy."));
            notes.Add(generator.CreateIndexContent(9, "na-stronie", "W pozycji należy ująć kwoty wydatków bieżących, o które zostają pomniejszone wydatki bieżące budżetu przy wyliczaniu limitu spłaty zobowiązań określonego po prawej stronie nierówności we wzorze, o którym mowa w art. 243 ustawy, na podstawie odrębnych ustaw, bez wydatków bieżących na obsługę długu.W szczególności należy ująć wydatki poniesione w celu realizacji zadań związanych z przeciwdziałaniem COVID-19."));
            notes.Add(generator.CreateIndexContent(10, "na-stronie", "Pozycje sekcji 11 wykazują wyłącznie jednostki emitujące obligacje przychodowe."));
            notes.Add(generator.CreateIndexContent(11, "na-stronie", "Pozycje sekcji 12 wykazują wyłącznie jednostki objęte procedurą wynikającą z art. 240a lub art. 240b ustawy."));

            results.Add(notes);

            // The order is the title, then tables with separators, then footnote paragraphs, then
            // the notes root. Callers append the elements in this order.
            return results;
        }
    }
}
