/*
 * Builds the fixed three-row column header for page 6 of the report as a list of positioned cells.
 * The top row holds a label cell over the first column and one wide title cell over columns 1 to
 * 7. The middle row carries the long descriptive titles for each measure. The bottom row repeats
 * the same column layout with short numeric labels. Every cell gets the same format, taken once
 * from the base class. Nothing is cached, so each call builds a new set.
 */
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020Covid.ColumnsReport
{
    /// <summary>
    /// Derives from PageHeaderCellsGenerator and fills in its two overridable members: the page
    /// this header belongs to and the cells that make it up.
    /// </summary>
    public class PageHeaderCellsGenerator_Page06 : PageHeaderCellsGenerator
    {
        /// <summary>
        /// Reports Page6 as the page value for this generator, so the header cells below are paired
        /// with that page.
        /// </summary>
        public override PageHeader PageHeader => PageHeader.Page6;

        /// <summary>
        /// Produces the header grid by listing each cell with its column, row and any span. No
        /// input is read, so the output is the same on every call.
        /// </summary>
        public override IEnumerable<PageHeaderCell> GetHeaderCells()
        {
            // Fetched once and then assigned to every cell below, so all header cells share the
            // same formatting value.
            var headerFormat = GetDefaultHeaderFormating();

            // Column positions must agree across rows once spans are counted. In row 0, column 1
            // has ColSpan 7 and so covers columns 1 through 7 (1 + 7 - 1 = 7), which matches the
            // last row-1 cell at column 7. In rows 1 and 2, column 2 has ColSpan 2 and covers
            // columns 2 and 3, so the next cell starts at column 4 and no cell is declared at
            // column 3. Titles passed with true as the second argument are the long wording cells
            // of row 1; the short labels omit it.
            var result = new List<PageHeaderCell>
            {
                new PageHeaderCell()
                {
                    // This cell starts a two-row vertical span (RowSpan 2 with RowSpanType.Start)
                    // that covers rows 0 and 1 of column 0. It is paired with the untitled cell at
                    // column 0, row 1, which is marked RowSpanType.Span to fill the covered
                    // position. Row 2 of that column then holds its own label.
                    Format = headerFormat,
                    ColIndex = 0,
                    RowIndex = 0,
                    RowSpan = 2,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Wyszczególnienie")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 1,
                    RowIndex = 0,
                    ColSpan = 7,
                    Title = new PageHeaderCellTitle("Wskaźnik spłaty zobowiązań")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 0,
                    RowIndex = 1,
                    RowSpanType = TableRowSpanType.Span
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 1,
                    RowIndex = 1,
                    Title = new PageHeaderCellTitle("Relacja określona po lewej stronie nierówności we wzorze, o którym mowa w art. 243 ust. 1 ustawy (po uwzględnieniu zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego oraz po uwzględnieniu ustawowych wyłączeń przypadających na dany rok)", true)
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 2,
                    RowIndex = 1,
                    ColSpan = 2,
                    Title = new PageHeaderCellTitle("Relacja określona po prawej stronie nierówności we wzorze, o którym mowa w art. 243 ust. 1 ustawy, ustalona dla danego roku (wskaźnik jednoroczny)", true)
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 4,
                    RowIndex = 1,
                    Title = new PageHeaderCellTitle("Dopuszczalny limit spłaty zobowiązań określony po prawej stronie nierówności we wzorze, o którym mowa w art. 243 ustawy, po uwzględnieniu ustawowych wyłączeń, obliczony w oparciu o plan 3. kwartału roku poprzedzającego pierwszy rok prognozy (wskaźnik ustalony w oparciu o średnią arytmetyczną z poprzednich lat)", true)
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 5,
                    RowIndex = 1,
                    Title = new PageHeaderCellTitle("Dopuszczalny limit spłaty zobowiązań określony po prawej stronie nierówności we wzorze, o którym mowa w art. 243 ustawy, po uwzględnieniu ustawowych wyłączeń, obliczony w oparciu o wykonanie roku poprzedzającego pierwszy rok prognozy (wskaźnik ustalony w oparciu o średnią arytmetyczną z poprzednich lat)", true)
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 6,
                    RowIndex = 1,
                    Title = new PageHeaderCellTitle("Informacja o spełnieniu wskaźnika spłaty zobowiązań określonego w art. 243 ustawy, po uwzględnieniu zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego oraz po uwzględnieniu ustawowych wyłączeń, obliczonego w oparciu o plan 3 kwartałów roku poprzedzającego rok budżetowy", true)
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 7,
                    RowIndex = 1,
                    Title = new PageHeaderCellTitle("Informacja o spełnieniu wskaźnika spłaty zobowiązań określonego w art. 243 ustawy, po uwzględnieniu zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego oraz po uwzględnieniu ustawowych wyłączeń, obliczonego w oparciu o wykonanie roku poprzedzającego rok budżetowy", true)
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 0,
                    RowIndex = 2,
                    Title = new PageHeaderCellTitle("Lp.")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 1,
                    RowIndex = 2,
                    Title = new PageHeaderCellTitle("8.1")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 2,
                    RowIndex = 2,
                    ColSpan = 2,
                    Title = new PageHeaderCellTitle("8.2")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 4,
                    RowIndex = 2,
                    Title = new PageHeaderCellTitle("8.3")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 5,
                    RowIndex = 2,
                    Title = new PageHeaderCellTitle("8.3.1")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 6,
                    RowIndex = 2,
                    Title = new PageHeaderCellTitle("8.4")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 7,
                    RowIndex = 2,
                    Title = new PageHeaderCellTitle("8.4.1")
                }
            };

            // Returned as IEnumerable, but it is a new list built on each call, so callers do not
            // share cells across calls.
            return result;
        }
    }
}
