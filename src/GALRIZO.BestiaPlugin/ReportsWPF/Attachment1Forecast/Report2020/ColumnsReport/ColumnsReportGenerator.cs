/*
 * Builds the multi-year financial forecast report as a flat list of XML elements: one table per
 * PageHeader value, followed by fixed note paragraphs and an index-content block. GetColumnsReport
 * asks PageHeaderGenerator for a PageHeaderCellsGenerator for each page. It fills that page's
 * table with an optional column-definition row, then the header cells, then the value cells. The
 * IGeneratorCommonHelper passed in decides the markup, and whether it is an
 * XmlGeneratorCommonHelper switches between the column row and spacer paragraphs. Tables that end
 * up with no cell are dropped, and a trailing page divide is trimmed before the closing notes are
 * appended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020.ColumnsReport
{
    public class ColumnsReportGenerator
    {
        /// <summary>
        /// Returns the elements in document order. When addTitle is true, the title carries index
        /// marker 1, whose text is the first entry of the index-content block appended at the end.
        /// </summary>
        public IEnumerable<XElement> GetColumnsReport(IGeneratorCommonHelper generator, PlaningDocumentModel document, WpfReportOptions options, Boolean addTitle = false)
        {
            // The XML generator gets a column-definition row at the top of each table and no
            // spacer paragraphs between tables; any other generator gets the reverse.
            Boolean isXmlGenerator = generator is XmlGeneratorCommonHelper;

            PageHeaderGenerator pageHeaderGenerator = new PageHeaderGenerator(generator, document, options);
            List<XElement> root = new List<XElement>();

            if (addTitle)
            {
                TableColumnFormatOptions titleFormatting = TableColumnFormatOptions.GetColumnCenterBold(true);

                XElement paragraphTitle = generator.CreateParagraph("", titleFormatting);
                paragraphTitle.Add(
                    generator.CreateFragment("Wieloletnia Prognoza Finansowa", titleFormatting),
                    generator.CreateIndex(1)
                );
                root.Add(paragraphTitle);
            }

            // One table is built per PageHeader enum value, in the order GetEnumValues yields
            // them. The header and value cells for a page come from the same
            // PageHeaderCellsGenerator, so their column indexes line up.
            IEnumerable<PageHeader> pageHeaders = __Extensions.GetEnumValues<PageHeader>();
            foreach (PageHeader pageHeader in pageHeaders)
            {
                XElement table = generator.CreateWordTable();
                PageHeaderCellsGenerator headerGenerator = pageHeaderGenerator.GetPageHeaderCellsGenerator(pageHeader);
                if (isXmlGenerator)
                {
                    XElement rowXml = generator.CreateRowWordColumnDivid();
                    rowXml.Add(pageHeaderGenerator.GetColumns(pageHeader, headerGenerator));
                    table.Add(rowXml);
                }

                // Header cells are added before value cells so the heading rows come before the
                // period rows in each table.
                table.Add(pageHeaderGenerator.GetHeaderCells(pageHeader, headerGenerator));
                table.Add(pageHeaderGenerator.GetValuesCells(pageHeader, headerGenerator));


                // A table is kept only if it holds at least one cell ("komorka" in the act, "td" in HTML for Word), so a page whose
                // rows and columns all came out empty leaves no table behind.
                Boolean added = table.Descendants().Where(x => x.Name.LocalName == "komorka" || x.Name.LocalName == "td").Count() > 0;
                if (added)
                {
                    root.Add(table);
                }
                // Separators go only between pages, never after the last one. The page divide is
                // added only when this page's table was kept, so an empty page adds no extra
                // break. The non-breaking-space spacer is added for non-XML output either way.
                if (pageHeaders.Last() != pageHeader)
                {
                    if (!isXmlGenerator)
                    {
                        root.Add(generator.CreateParagraph("\x00a0", null));
                    }
                    if (added)
                    {
                        root.Add(generator.CreatePageDivide());
                    }

                }
            }


            // If the list ends with an "akapit" element holding a "podzial-strony" child, that
            // element is removed so the closing notes do not follow a trailing divide. This covers
            // the case where the final page's table was dropped and the divide added after the
            // page before it is left last.
            if (root.Count > 0 && root.Last().Name.LocalName == "akapit")
            {
                if (root.Last().Elements().Where(x => x.Name.LocalName == "podzial-strony").Count() > 0)
                {
                    XElement toRemove = root.Last();
                    root.Remove(toRemove);
                }
            }

            // The single-asterisk note, the optional double-asterisk note and the "x" note are
            // always appended in this fixed order after all tables.
            root.Add(
                generator.CreateParagraph(
                    "* Informacje zawarte w tej części wieloletniej prognozy finansowej, w tym o spełnieniu " +
                    "relacji określonej w art. 243 ustawy, zostaną automatycznie wygenerowane przez aplikację wskazaną przez Ministra Finansów, " +
                    "o której mowa w § 4 ust. 1, na podstawie danych historycznych oraz prognozowanych przez jednostkę samorządu terytorialnego. " +
                    "Automatyczne wyliczenia danych na podstawie wartości historycznych i prognozowanych przez jednostkę samorządu terytorialnego dotyczą w szczególności także pozycji 8.3–8.3.1 i pozycji z sekcji 12.", null)
            );

            String footnoteContent = FootnoteContent.GetEndNote2(document);
            // The double-asterisk paragraph appears only when GetEndNote2 returns non-empty text
            // for this document.
            if(!String.IsNullOrEmpty(footnoteContent))
            {
                root.Add(generator.CreateParagraph("** " + footnoteContent, null));
            }

            root.Add(generator.CreateParagraph("x - pozycje oznaczone symbolem „x” sporządza się na okres prognozy kwoty długu, zgodnie z art. 227 ust. 2 ustawy. Okres ten nie podlega wydłużeniu w sytuacji planowania wydatków z tytułu niewymagalnych poręczeń i gwarancji. W przypadku planowania wydatków z tytułu niewymagalnych poręczeń i gwarancji w okresie dłuższym niż okres, na który zaciągnięto oraz planuje się zaciągnąć zobowiązania dłużne, informację o wydatkach z tytułu niewymagalnych poręczeń i gwarancji, wykraczających poza wspomniany okres, należy zamieścić w objaśnieniach do wieloletniej prognozy finansowej.", null));

            // Index entries 1 to 10 are collected under one root placed last. Their numbers must
            // match the markers used elsewhere: 1 on the title, 2 on the fourth forecast year, and
            // 3 and 4 in the page 1 heading cells.
            XElement indexesRoot = generator.CreateIndexesContentRoot();
            indexesRoot.Add(
            generator.CreateIndexContent(1, "na-stronie", "Wzór może być stosowany także w układzie pionowym, w którym poszczególne pozycje są przedstawione w kolumnach, a lata w wierszach."));
            indexesRoot.Add(
            generator.CreateIndexContent(2, "na-stronie", "Zgodnie z art. 227 ustawy z dnia 27 sierpnia 2009 r. o finansach publicznych (Dz. U. z 2019 r. poz. 869, 1622 i 1649), zwanej dalej „ustawą”, wieloletnia prognoza finansowa obejmuje okres roku budżetowego oraz co najmniej trzech kolejnych lat. W sytuacji dłuższego okresu prognozowania finansowego wzór stosuje się dla lat wykraczających poza minimalny (4-letni) okres prognozy, wynikający z art. 227 ustawy."));
            indexesRoot.Add(
            generator.CreateIndexContent(3, "na-stronie", "W pozycji wykazuje się dochody o charakterze celowym, które jednostka otrzymuje od podmiotów zewnętrznych. W szczególności pozycja obejmuje dotacje celowe z budżetu państwa na zadania bieżące oraz dotacje i środki na finansowanie wydatków bieżących na realizację zadań finansowanych z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy. W pozycji nie wykazuje się natomiast dochodów związanych ze szczególnymi zasadami wykonywania budżetu jednostki wynikającymi z odrębnych ustaw, o których mowa w art. 237 ust. 1 ustawy."));
            indexesRoot.Add(
            generator.CreateIndexContent(4, "na-stronie", "W pozycji wykazuje się pozostałe dochody bieżące w szczególności kwoty podatków i opłat lokalnych."));
            indexesRoot.Add(
            generator.CreateIndexContent(5, "na-stronie", "Inne przeznaczenie nadwyżki budżetowej wymaga określenia w objaśnieniach do wieloletniej prognozy finansowej."));
            indexesRoot.Add(
            generator.CreateIndexContent(6, "na-stronie", "W pozycji należy ująć środki pieniężne znajdujące się na rachunku budżetu pochodzące z nadwyżek poprzednich budżetów łącznie z niewykorzystanymi środkami, o których mowa w art. 217 ust. 2 pkt 8 ustawy."));
            indexesRoot.Add(
            generator.CreateIndexContent(7, "na-stronie", "W pozycji należy ująć w szczególności przychody pochodzące z prywatyzacji majątku jednostki samorządu terytorialnego."));
            indexesRoot.Add(
            generator.CreateIndexContent(8, "na-stronie", "Skorygowanie o środki dotyczy określonego w art. 242 ustawy powiększenia w szczególności o przychody określone w art. 217 ust. 2 pkt 5 ustawy."));
            indexesRoot.Add(
            generator.CreateIndexContent(9, "na-stronie", "Pozycje sekcji 11 wykazują wyłącznie jednostki emitujące obligacje przychodowe."));
            indexesRoot.Add(
            generator.CreateIndexContent(10, "na-stronie", "Pozycje sekcji 12 wykazują wyłącznie jednostki objęte procedurą wynikającą z art. 240a lub art. 240b ustawy."));

            root.Add(indexesRoot);
            return root;
        }

    }
}
