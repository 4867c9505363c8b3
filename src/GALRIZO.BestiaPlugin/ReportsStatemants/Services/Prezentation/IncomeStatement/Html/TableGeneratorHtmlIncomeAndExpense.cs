/*
 * Renders the detailed income and expense table as an element tree. It uses either a flat listing
 * or a division, chapter and paragraph grouping, chosen by the configuration's SumChapter flag. A
 * fixed sequence of rows is appended to one table element: the XML-only column-width row, a unit
 * caption row, the header rows and numbers from the header generator, the data rows, and one
 * totals row. Every data row carries a running ordinal kept in one counter across all rows. For
 * the XML helper a final pass sets font size and highlights a fixed warning text on text
 * fragments.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.CommonHTML;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeExpenseSimpleStatement.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ModelCommonView;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeStatement.Html
{
    public class TableGeneratorHtmlIncomeAndExpense
    {
        /// <summary>
        /// Built in the constructor from the same caption settings and helper, so header and body
        /// cells come from one helper.
        /// </summary>
        private IncomeAndExpenseTableHeaderGenerator _tableHeaderGenerator;
        public IGeneratorCommonHelper helper { get; set; }
        public IStatementConfiguration _configuration { get; set; }

        public TableGeneratorHtmlIncomeAndExpense(IncnomeAndExpenseTableHeaderText headersText,
            IGeneratorCommonHelper htmlGenerator, IStatementConfiguration configuration)
        {
            // Only the footer caption is kept here. The plan and execution captions go to the
            // header generator.
            TableFooterSummaryText = headersText.FooterSummaryText;
            helper = htmlGenerator;
            _configuration = configuration;
            _tableHeaderGenerator = new IncomeAndExpenseTableHeaderGenerator(headersText, htmlGenerator);
        }
        public XElement GetTable(ExpenseIncomeDetailsDataModel model)
        {
            // Ordinal printed in the first column; starts at 1 and is incremented after each data
            // row of either layout.
            var columnNumbersCount = 1;
            bool isWordGenerator = helper is XmlGeneratorCommonHelper;
            XElement table = helper.CreateWordTable();
            if (isWordGenerator)
            {
                // Fourteen widths, one per column, in the same left-to-right order as the header
                // and data cells. Adding or removing a column means changing this list, the header
                // and CreateReportRow together.
                XElement row2 = helper.CreateRowWordColumnDivid();
                row2.Add(helper.CreateWordColumnWidth(24.75));//lp
                row2.Add(helper.CreateWordColumnWidth(30));//dzia
                row2.Add(helper.CreateWordColumnWidth(42));//rozdz
                row2.Add(helper.CreateWordColumnWidth(29.25));//par
                row2.Add(helper.CreateWordColumnWidth(118.5));//nazwa

                row2.Add(helper.CreateWordColumnWidth(67.5));//plan ogolem
                row2.Add(helper.CreateWordColumnWidth(67.5));//plan prz bie
                row2.Add(helper.CreateWordColumnWidth(51.75));//plan prz maj

                row2.Add(helper.CreateWordColumnWidth(67.5));//wykonanie ogolem
                row2.Add(helper.CreateWordColumnWidth(67.5));//wykonanie bie
                row2.Add(helper.CreateWordColumnWidth(51.75));//wykonanie maj

                row2.Add(helper.CreateWordColumnWidth(41.25));//procent ogolem
                row2.Add(helper.CreateWordColumnWidth(41.25));//procent bie
                row2.Add(helper.CreateWordColumnWidth(50.25));//procent maj
                table.Add(row2);
            }
            var row1 = helper.CreateRow();
            // Passed 0 and 14 to stretch over the full table width.
            row1.Add(helper.CreateColumn("w złotych", TableColumnFormatOptions.GetColumnAlignRight(false), 0, 14));
            table.Add(row1);
            table.Add(_tableHeaderGenerator.GetTableHeader());
            table.Add(_tableHeaderGenerator.GetColumnsNumbers());
            if (IsSimpleRowWithoutSummary())
            {
                // The flat layout sorts items by division, then chapter, then paragraph code,
                // comparing the code strings, so rows follow the classification order.
                var items = model.ReportItems.OrderBy(a => a.Division).ThenBy(a => a.Chapter).ThenBy(a => a.Paragraph).ToList();
                // The counter is passed by ref so AddSimpleRows advances the same ordinal.
                var rows = AddSimpleRows(items.ToList<IExpenseIncomeRowItemModel>(), ref columnNumbersCount);
                table.Add(rows);
            }
            else
            {
                // The display manager decides which classification codes each grouping level
                // shows.
                var displayHandler = new SummaryDivisionChapterRowColumnDisplayManager(_configuration);
                foreach (var division in model.Divisions)
                {
                    // Each division, chapter and paragraph row takes the next ordinal. For
                    // example, a division with two chapters of three paragraphs each numbers 1 for
                    // the division, 2 and 6 for the chapters, and 3–5 and 7–9 for the paragraphs.
                    var divRow = CreateReportRow(division, columnNumbersCount, displayHandler.DivisionGroupSettings);
                    table.Add(divRow);
                    columnNumbersCount++;
                    foreach (var chapter in division.Chapters)
                    {
                        if (_configuration.SumChapter)
                        {
                            var chapRow = CreateReportRow(chapter, columnNumbersCount, displayHandler.ChapterGroupSettings);
                            table.Add(chapRow);
                            columnNumbersCount++;
                        }
                        foreach (var para in chapter.Paragraphs)
                        {
                            var paraRow = CreateReportRow(para, columnNumbersCount, displayHandler.ParagraphGroupSettings);
                            table.Add(paraRow);
                            columnNumbersCount++;
                        }
                    }
                }
            }
            // The totals row is added after all data rows in both layouts.
            table.Add(GetSummaryRow(model, TableFooterSummaryText));
            if (isWordGenerator)
            {
                // Post-processing runs after the whole table exists, so it reaches fragments made
                // by the header generator too. Existing attributes are never overwritten: only
                // missing size or colour attributes are added.
                var elements = table.Descendants().
                Where(x => x.Name.LocalName == "fragment").ToList();
                elements.ForEach(x =>
                {
                    if (!XmlHelper.HasAttribute(x, "rozmiar-czcionki"))
                    {
                        x.Add(new XAttribute("rozmiar-czcionki", 8));
                    }
                    // Fragments holding the fixed incomplete-data message are turned red so the
                    // warning stands out in the document.
                    if (x.Value.Contains("Niekompletne dane! Ponownie wygeneruj plik z programu Bestia i zaimportuj do dodatku."))
                    {
                        if (!XmlHelper.HasAttribute(x, "kolor"))
                        {
                            x.Add(new XAttribute("kolor", "#FF0000"));
                        }
                    }
                });
            }
            return table;
        }


        /// <summary>
        /// Rows here have no grouping rows above them, so each shows all three classification
        /// codes. Returns the rows instead of adding them, and leaves count one past the last
        /// ordinal used.
        /// </summary>
        private List<XElement> AddSimpleRows(List<IExpenseIncomeRowItemModel> modelItems, ref int count)
        {
            DisplayUnitTextViewModel displayColOptions = new DisplayUnitTextViewModel()
            { ShowParagraph = true, ShowDivision = true, ShowChapter = true };
            var rowsList = new List<XElement>();
            foreach (var item in modelItems)
            {
                var row = CreateReportRow(item, count, displayColOptions);
                rowsList.Add(row);
                count++;
            }
            return rowsList;
        }
        /// <summary>
        /// The flat layout is used exactly when chapter sums are switched off.
        /// </summary>
        private bool IsSimpleRowWithoutSummary()
        {
            return !_configuration.SumChapter;
        }

        public string TableFooterSummaryText { get; set; }

        /// <summary>
        /// Makes one 14-cell data row. Codes hidden by displayColOptions become empty strings, so
        /// the cell stays and the columns stay aligned. Value cells are right-aligned via
        /// ValueToDoublePrecision. Percentage cells are centred and formatted according to the
        /// configuration.
        /// </summary>
        private XElement CreateReportRow(IExpenseIncomeRowItemModel item, int count, DisplayUnitTextViewModel displayColOptions)
        {
            string divText = item.Division;
            if (!displayColOptions.ShowDivision) { divText = string.Empty; }
            string chapText = item.Chapter;
            if (!displayColOptions.ShowChapter) { chapText = string.Empty; }
            string parText = item.Paragraph;
            if (!displayColOptions.ShowParagraph) { parText = string.Empty; }
            XElement row = helper.CreateRow();
            var contentAlignColumnOptions = new TableColumnFormatOptions();
            var valueAlignColumnOptions = TableColumnFormatOptions.GetColumnAlignRight();
            var columnAlignCenterFormatOptions = TableColumnFormatOptions.GetColumnCenter();
            XElement colLp = helper.CreateColumn(count.ToString(), columnAlignCenterFormatOptions);
            XElement colDivision = helper.CreateColumn(divText, columnAlignCenterFormatOptions);
            XElement colChapter = helper.CreateColumn(chapText, columnAlignCenterFormatOptions);
            XElement colParagraph = helper.CreateColumn(parText, columnAlignCenterFormatOptions);
            // The name cell uses default format options, unlike the centred code cells.
            XElement colName = helper.CreateColumn(item.GetText, contentAlignColumnOptions);

            XElement colPlanGeneral = helper.CreateColumn(item.PlanValues.General.ValueToDoublePrecision(), valueAlignColumnOptions);
            XElement colPlanCurremt = helper.CreateColumn(item.PlanValues.Currency.ValueToDoublePrecision(), valueAlignColumnOptions);
            XElement colPlanCapital = helper.CreateColumn(item.PlanValues.Assets.ValueToDoublePrecision(), valueAlignColumnOptions);
            XElement colWykonanieGeneral = helper.CreateColumn(item.ExecutionValues.General.ValueToDoublePrecision(), valueAlignColumnOptions);
            XElement colWykonanieCurremnt = helper.CreateColumn(item.ExecutionValues.Currency.ValueToDoublePrecision(), valueAlignColumnOptions);
            XElement colWykonanieCapital = helper.CreateColumn(item.ExecutionValues.Assets.ValueToDoublePrecision(), valueAlignColumnOptions);
            XElement colPercentageGeneral = helper.CreateColumn(item.GeneralPerentage.General.ValuePercentiageFormat(_configuration), columnAlignCenterFormatOptions);
            XElement colPercentageCurremnt = helper.CreateColumn(item.GeneralPerentage.Currency.ValuePercentiageFormat(_configuration), columnAlignCenterFormatOptions);
            XElement colPercentageCapital = helper.CreateColumn(item.GeneralPerentage.Assets.ValuePercentiageFormat(_configuration), columnAlignCenterFormatOptions);

            row.Add(colLp);
            row.Add(colDivision);
            row.Add(colChapter);
            row.Add(colParagraph);
            row.Add(colName);
            row.Add(colPlanGeneral);
            row.Add(colPlanCurremt);
            row.Add(colPlanCapital);
            row.Add(colWykonanieGeneral);
            row.Add(colWykonanieCurremnt);
            row.Add(colWykonanieCapital);
            row.Add(colPercentageGeneral);
            row.Add(colPercentageCurremnt);
            row.Add(colPercentageCapital);
            return row;
        }

        /// <summary>
        /// The caption cell is passed 0 and 5 to take the place of the five identifying columns. It
        /// is followed by the nine totals in header order, so the row has ten cells.
        /// </summary>
        private XElement GetSummaryRow(ExpenseIncomeDetailsDataModel model, string footerSummaryText)
        {
            TableColumnFormatOptions valueAlignColumnOptions = TableColumnFormatOptions.GetColumnAlignRight();
            TableColumnFormatOptions columnAlignCenterFormatOptions = TableColumnFormatOptions.GetColumnCenter();
            XElement row = helper.CreateRow();
            XElement colSummaryText = helper.
                CreateColumn(footerSummaryText, TableColumnFormatOptions.GetColumnAlignRightBold(), 0, 5);
            XElement colPlanGeneral = helper.CreateColumn(model.SummaryValuesPlan.General.ValueToDoublePrecision(), valueAlignColumnOptions);
            XElement colPlanCurremt = helper.CreateColumn(model.SummaryValuesPlan.Currency.ValueToDoublePrecision(), valueAlignColumnOptions);
            XElement colPlanCapital = helper.CreateColumn(model.SummaryValuesPlan.Assets.ValueToDoublePrecision(), valueAlignColumnOptions);
            XElement colWykonanieGeneral = helper.CreateColumn(model.SummaryValuesExecution.General.ValueToDoublePrecision(), valueAlignColumnOptions);
            XElement colWykonanieCurremnt = helper.CreateColumn(model.SummaryValuesExecution.Currency.ValueToDoublePrecision(), valueAlignColumnOptions);
            XElement colWykonanileCapital = helper.CreateColumn(model.SummaryValuesExecution.Assets.ValueToDoublePrecision(), valueAlignColumnOptions);
            XElement colSummaryPerceGeneral = helper.CreateColumn(model.SummaryPercentage.General.ValuePercentiageFormat(_configuration), columnAlignCenterFormatOptions);
            XElement colSummaryPercentCurremt = helper.CreateColumn(model.SummaryPercentage.Currency.ValuePercentiageFormat(_configuration), columnAlignCenterFormatOptions);
            XElement colSummaryPercentCapital = helper.CreateColumn(model.SummaryPercentage.Assets.ValuePercentiageFormat(_configuration), columnAlignCenterFormatOptions);
            row.Add(colSummaryText);
            row.Add(colPlanGeneral);
            row.Add(colPlanCurremt);
            row.Add(colPlanCapital);
            row.Add(colWykonanieGeneral);
            row.Add(colWykonanieCurremnt);
            row.Add(colWykonanileCapital);
            row.Add(colSummaryPerceGeneral);
            row.Add(colSummaryPercentCurremt);
            row.Add(colSummaryPercentCapital);
            return row;
        }
    }
}
