/*
 * Builds the alcohol statement table as an XElement tree through an IGeneratorCommonHelper. The
 * same code gives HTML, or the XML form with column widths and fragment styling when the helper is
 * XmlGeneratorCommonHelper. GetTable adds a unit caption row, then the two header rows and the
 * column-number row from TableHeaderAlcohol, then one row per report item from GetReportRow, then
 * a totals row from GetSummaryRow. Items after the first are grouped by division and then by
 * chapter, so the division and chapter cells can span their rows when the report options ask for
 * it. Each data row has eleven cells, which matches the eleven widths and columnCount.
 */
using System.Linq;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.AlcoholStatement.Html
{
    /// <summary>
    /// Holds the row counter, helper, header builder, configuration and options that GetTable and
    /// its row builders share.
    /// </summary>
    public class AlcoholTableGenerator
    {
        /// <summary>
        /// Running Lp number printed in each data row. GetReportRow increments it after every row,
        /// and GetTable never resets it, so a second GetTable call on the same instance continues
        /// the numbering from where the previous call stopped.
        /// </summary>
        int lpCount = 1;
        IGeneratorCommonHelper helper;
        /// <summary>
        /// Built in the constructor from the same helper, so the header rows come out in the same
        /// format as the body.
        /// </summary>
        TableHeaderAlcohol headerGenerator;
        public AlcoholTableGenerator(IStatementConfiguration configuration, IAlcoholStatementReportOptions reportOptions, IGeneratorCommonHelper htmlGenerator)
        {
            config = configuration;
            this.reportOptions = reportOptions;
            helper = htmlGenerator;
            this.headerGenerator = new TableHeaderAlcohol(htmlGenerator);
        }
        /// <summary>
        /// Requires at least one item in model.ReportItems, because First() throws
        /// InvalidOperationException on an empty sequence. The first item is rendered alone with
        /// both first-row flags set and spans of 0. It is left out of the grouping, so it never
        /// shares a merged cell with later rows.
        /// </summary>
        public XElement GetTable(StatementAlcoholReportModel model)
        {
            // The output format is chosen by the helper's runtime type, and only the XML helper
            // gets column widths and fragment attributes.
            bool isXML = helper is XmlGeneratorCommonHelper;
            XElement htmlTable = helper.CreateWordTable();

            if (isXML)
            {
                // The eleven widths follow the order Lp, division, chapter, paragraph, name,
                // income plan, execution, percent, expense plan, execution, percent. Adding or
                // removing a column means changing this list, columnCount, the header and
                // GetColumnsNumbers together.
                XElement RowWordColumnDivid1 = helper.CreateRowWordColumnDivid();
                RowWordColumnDivid1.Add(helper.CreateWordColumnWidth((double)22.5));
                RowWordColumnDivid1.Add(helper.CreateWordColumnWidth((double)30.75));
                RowWordColumnDivid1.Add(helper.CreateWordColumnWidth((double)40.5));
                RowWordColumnDivid1.Add(helper.CreateWordColumnWidth((double)30.75));
                RowWordColumnDivid1.Add(helper.CreateWordColumnWidth((double)81.75));
                RowWordColumnDivid1.Add(helper.CreateWordColumnWidth((double)54.0));
                RowWordColumnDivid1.Add(helper.CreateWordColumnWidth((double)51.0));
                RowWordColumnDivid1.Add(helper.CreateWordColumnWidth((double)42.75));
                RowWordColumnDivid1.Add(helper.CreateWordColumnWidth((double)54.75));
                RowWordColumnDivid1.Add(helper.CreateWordColumnWidth((double)59.25));
                RowWordColumnDivid1.Add(helper.CreateWordColumnWidth((double)36.0));
                htmlTable.Add(RowWordColumnDivid1);

            }

            // The caption cell below spans this many columns, so the value must equal the number
            // of cells in each data row.
            int columnCount = 11;



            XElement headerDataRow = helper.CreateRow();
            // As its uses here show, CreateColumn takes the text and the formatting, then a row
            // span and then a column span. This caption is right aligned across all eleven
            // columns.
            headerDataRow.Add(helper.CreateColumn("w złotych", TableColumnFormatOptions.GetColumnAlignRight(false), 0, columnCount));
            htmlTable.Add(headerDataRow);

            // GetTableHeader returns two rows, and adding the array adds each row in turn.
            htmlTable.Add(headerGenerator.GetTableHeader());

            //add columns numbers
            htmlTable.Add(headerGenerator.GetColumnsNumbers());

            var firstPosition = model.ReportItems.First();
            var firstRow = GetReportRow(firstPosition, true, true, 0,0);
            htmlTable.Add(firstRow);

            // GroupBy keeps groups in the order their keys first appear, and keeps items inside a
            // group in source order. Scattered items are therefore pulled together under their
            // first occurrence: divisions A, B, A after the first item come out as A, A, B.
            var groupedItems = model.ReportItems.Skip(1).GroupBy(di => di.Division);
            foreach (var division in groupedItems)
            {
                int divCount = division.Count();
                // Every division, including one with a single item, emits its division cell on its
                // first row, spanning all of its items.
                bool isFIrstRowInDivision = true;
                // Chapters are grouped inside each division, so one chapter code under two
                // divisions gets two separate merged cells. Example: a division with chapters X,
                // X, Y gives divCount 3 and chapter X a span of 2. The second row carries neither
                // cell, and the third row carries only chapter Y, spanning 1.
                var chapters = division.GroupBy(a => a.Chapter);
                foreach (var chapter in chapters)
                {
                    int chapterCount = chapter.Count();
                    bool isFirstRowInChapter = true;
                    foreach (var item in chapter)
                    {
                        var row = GetReportRow(item, isFIrstRowInDivision, isFirstRowInChapter,chapterCount,divCount);
                        // Clearing both flags after a row keeps later rows from emitting division
                        // or chapter cells. The chapter flag is set again for each chapter, the
                        // division flag only for each division.
                        isFirstRowInChapter = isFIrstRowInDivision = false;
                        htmlTable.Add(row);
                    }
                }
            }

            // SummaryValues is always rendered last, after every grouped row.
            htmlTable.Add(GetSummaryRow(model.SummaryValues));

            if (isXML)
            {
                // Runs after every row is built, so header, body and summary fragments are styled
                // in one pass. Descendants finds matches at any depth by local name, whatever the
                // namespace.
                var fragments = htmlTable.Descendants().Where(x => x.Name.LocalName == "fragment").ToList();
                fragments.ForEach(x =>
                {
                    // Existing attributes are kept: only fragments without a font size get 8, and
                    // only matching fragments without a colour get red.
                    if (!XmlHelper.HasAttribute(x, "rozmiar-czcionki"))
                        x.Add(new XAttribute("rozmiar-czcionki", 8));
                    // Value includes the text of descendant elements. The message must match this
                    // exact text, punctuation included.
                    if (x.Value.Contains("Niekompletne dane! Ponownie wygeneruj plik z programu Bestia i zaimportuj do dodatku."))
                        if (!XmlHelper.HasAttribute(x,"kolor"))
                           x.Add(new XAttribute("kolor", "#FF0000"));
                });
            }
            return htmlTable;
        }

        /// <summary>
        /// Adds the Lp, division, chapter, paragraph and name cells and the six income and expense
        /// values, then increments lpCount. When ConcatenateDivisionAndChapter is set, the division
        /// and chapter cells are added only on flagged rows, spanning paragraphCountInDivisio and
        /// chapterRowSpan rows. Unflagged rows then have fewer cells and rely on the spans above.
        /// Without the option, every row carries its own division and chapter text, and the flags
        /// and counts are ignored.
        /// </summary>
        XElement GetReportRow(AlcoholRowItemModel itemModel, bool isFIrstRowInDivision, bool IsChapterFirstRow, int chapterRowSpan, int paragraphCountInDivisio)
        {
            XElement row = helper.CreateRow();


            var tableCenteredOptions = TableColumnFormatOptions.GetColumnCenter(true);
            var tableRightOptions = TableColumnFormatOptions.GetColumnAlignRight(true);
            var tableLeftTextOptions = new TableColumnFormatOptions() { CellTextAligment = CellTextAligment.Left };
            XElement columnLp = helper.CreateColumn(lpCount.ToString(), tableCenteredOptions, 0, 0);
            row.Add(columnLp);
            if (reportOptions.ConcatenateDivisionAndChapter)
            {
                if (isFIrstRowInDivision)
                {
                    XElement columnDiv = helper.CreateColumn(itemModel.Division, tableCenteredOptions, paragraphCountInDivisio, 0);
                    row.Add(columnDiv);
                }
                if (IsChapterFirstRow)
                {
                    XElement columnChapter = helper.CreateColumn(itemModel.Chapter, tableCenteredOptions, chapterRowSpan, 0);
                    row.Add(columnChapter);
                }
            }
            else
            {
                var columnDiv = helper.CreateColumn(itemModel.Division, tableCenteredOptions, 0, 0);
                row.Add(columnDiv);
                var columnChapter = helper.CreateColumn(itemModel.Chapter, tableCenteredOptions, 0, 0);
                row.Add(columnChapter);
            }
            XElement columnParagraf = helper.CreateColumn(itemModel.Paragraph, tableCenteredOptions, 0, 0);
            XElement columnName = helper.CreateColumn(itemModel.Name, tableLeftTextOptions, 0, 0);

            // Amounts go through XmlHelper.ValueToDoublePrecision. Percentages go through
            // ValuePercentiageFormat with config, so how percentages look depends on the statement
            // configuration.
            XElement columnIncPlan = helper.CreateColumn(XmlHelper.ValueToDoublePrecision(itemModel.IncomeValues.PlanValueP), tableRightOptions, 0, 0);
            XElement columnIncExecution = helper.CreateColumn(XmlHelper.ValueToDoublePrecision(itemModel.IncomeValues.ExecutionValueW), tableRightOptions, 0, 0);
            XElement columnIncPercent = helper.CreateColumn(XmlHelper.ValuePercentiageFormat(itemModel.IncomeValues.ExecutionPercent, config), tableCenteredOptions, 0, 0);
            XElement columnExpPlan = helper.CreateColumn(XmlHelper.ValueToDoublePrecision(itemModel.ExpenseValues.PlanValueP), tableRightOptions, 0, 0);
            XElement columnExpExecution = helper.CreateColumn(XmlHelper.ValueToDoublePrecision(itemModel.ExpenseValues.ExecutionValueW), tableRightOptions, 0, 0);
            XElement columnExpPercent = helper.CreateColumn(XmlHelper.ValuePercentiageFormat(itemModel.ExpenseValues.ExecutionPercent, config), tableCenteredOptions, 0, 0);

            // Paragraph and name are added after the division and chapter block, so the cell order
            // matches the header whichever branch ran.
            row.Add(columnParagraf);
            row.Add(columnName);

            row.Add(columnIncPlan);
            row.Add(columnIncExecution);
            row.Add(columnIncPercent);
            row.Add(columnExpPlan);
            row.Add(columnExpExecution);
            row.Add(columnExpPercent);
            lpCount++;
            return row;
        }
        /// <summary>
        /// The totals row puts "Ogółem:" across the five descriptive columns, Lp through name, so
        /// the six value cells fall under the income and expense headings: 5 + 6 = 11 columns. It
        /// does not change lpCount.
        /// </summary>
        XElement GetSummaryRow(AlcoholRowItemModel model)
        {
            var tableCenteredOptions = TableColumnFormatOptions.GetColumnCenterBold(true);
            var tableRightOptions = TableColumnFormatOptions.GetColumnAlignRightBold(true);

            XElement row = helper.CreateRow();
            var colspan = 5;

            XElement columnIncPlan = helper.CreateColumn(XmlHelper.ValueToDoublePrecision(model.IncomeValues.PlanValueP), tableRightOptions, 0, 0);
            XElement columnIncExecution = helper.CreateColumn(XmlHelper.ValueToDoublePrecision(model.IncomeValues.ExecutionValueW), tableRightOptions, 0, 0);
            XElement columnIncPercent = helper.CreateColumn(XmlHelper.ValuePercentiageFormat(model.IncomeValues.ExecutionPercent, config), tableCenteredOptions, 0, 0);
            XElement columnExpPlan = helper.CreateColumn(XmlHelper.ValueToDoublePrecision(model.ExpenseValues.PlanValueP), tableRightOptions, 0, 0);
            XElement columnExpExecution = helper.CreateColumn(XmlHelper.ValueToDoublePrecision(model.ExpenseValues.ExecutionValueW), tableRightOptions, 0, 0);
            XElement columnExpPercent = helper.CreateColumn(XmlHelper.ValuePercentiageFormat(model.ExpenseValues.ExecutionPercent, config), tableCenteredOptions, 0, 0);

            XElement pozycjaOgolem = helper.CreateColumn("Ogółem:", tableCenteredOptions, 0, colspan);
            row.Add(pozycjaOgolem);
            row.Add(columnIncPlan);
            row.Add(columnIncExecution);
            row.Add(columnIncPercent);
            row.Add(columnExpPlan);
            row.Add(columnExpExecution);
            row.Add(columnExpPercent);
            return row;
        }


        /// <summary>
        /// Configuration used for percentage formatting. Its setter is public, so replacing it
        /// changes how rows built later format their percentages.
        /// </summary>
        public IStatementConfiguration config { get; set; }
        
        /// <summary>
        /// Decides whether the division and chapter cells are merged across rows.
        /// </summary>
        IAlcoholStatementReportOptions reportOptions;

    }
    /// <summary>
    /// Builds the header rows and the column-number row for the alcohol table, using the same
    /// helper as the body.
    /// </summary>
    public class TableHeaderAlcohol
    {
        public TableHeaderAlcohol(IGeneratorCommonHelper htmlGenerator1)
        {
            this.helper = htmlGenerator1;
        }
        /// <summary>
        /// The first row holds five cells marked as row-span starts over two rows, then "Dochody"
        /// and "Wydatki", each spanning three columns. The second row holds the sub-headings plan,
        /// wykonanie and % wyk. under each group.
        /// </summary>
        public XElement[] GetTableHeader()
        {
            var isXML = helper is XmlGeneratorCommonHelper;
            TableColumnFormatOptions options = TableColumnFormatOptions.GetColumnCenter(true);

            XElement firstHeader = helper.CreateRow();
            XElement cellLp = helper.CreateWordColumnRowSpan("Lp.", options, 2, TableRowSpanType.Start);
            XElement cellDiv = helper.CreateWordColumnRowSpan("Dział", options, 2, TableRowSpanType.Start);
            XElement cellRozd = helper.CreateWordColumnRowSpan("Rozdział", options, 2, TableRowSpanType.Start);
            XElement cellParagraph = helper.CreateWordColumnRowSpan("§", options, 2, TableRowSpanType.Start);
            XElement cellName = helper.CreateWordColumnRowSpan("Nazwa", options, 2, TableRowSpanType.Start);
            XElement cellIncome = helper.CreateColumn("Dochody", options, 0, 3);
            XElement cellExpense = helper.CreateColumn("Wydatki", options, 0, 3);
            firstHeader.Add(cellLp);
            firstHeader.Add(cellDiv);
            firstHeader.Add(cellRozd);
            firstHeader.Add(cellParagraph);
            firstHeader.Add(cellName);
            firstHeader.Add(cellIncome);
            firstHeader.Add(cellExpense);

            XElement secondHeader = helper.CreateRow();

            // In XML output, the second row gets five empty Span cells under the five spanning
            // cells, so its cell positions line up with the first row. The other format emits only
            // the six sub-headings.
            if (isXML)
            {
                secondHeader.Add(helper.CreateWordColumnRowSpan(string.Empty, options, 0, TableRowSpanType.Span));
                secondHeader.Add(helper.CreateWordColumnRowSpan(string.Empty, options, 0, TableRowSpanType.Span));
                secondHeader.Add(helper.CreateWordColumnRowSpan(string.Empty, options, 0, TableRowSpanType.Span));
                secondHeader.Add(helper.CreateWordColumnRowSpan(string.Empty, options, 0, TableRowSpanType.Span));
                secondHeader.Add(helper.CreateWordColumnRowSpan(string.Empty, options, 0, TableRowSpanType.Span));
            }
            XElement cellIncomePlan = helper.CreateColumn("plan", options, 0, 0);
            XElement cellIncomeExec = helper.CreateColumn("wykonanie", options, 0, 0);
            XElement cellIncomPrecent = helper.CreateColumn("% wyk.", options, 0, 0);
            XElement cellExpensePlan = helper.CreateColumn("plan", options, 0, 0);
            XElement cellExpenseExec = helper.CreateColumn("wykonanie", options, 0, 0);
            XElement cellExpensePrecent = helper.CreateColumn("% wyk.", options, 0, 0);
            secondHeader.Add(cellIncomePlan);
            secondHeader.Add(cellIncomeExec);
            secondHeader.Add(cellIncomPrecent);
            secondHeader.Add(cellExpensePlan);
            secondHeader.Add(cellExpenseExec);
            secondHeader.Add(cellExpensePrecent);

            return new XElement[] { firstHeader, secondHeader };
        }
        public XElement GetColumnsNumbers()
        {
            // The 11 must match columnCount in AlcoholTableGenerator.
            return helper.GetColumsNumbers(11);
        }
        IGeneratorCommonHelper helper;
    }
}
