/*
 * Builds the two-row column header and the column-number row for the income and expense table,
 * reading its three caption texts from a plain settings object. The generator holds that object
 * and a shared cell-building helper, and asks the helper for every row and cell. Row one puts five
 * identifying cells that span two rows before three group captions. Row two splits each group into
 * three subcolumns, for 5 + 3×3 = 14 columns, the same count passed to the column-number row.
 * Whether the helper is the Word/XML one decides whether row two also needs placeholders for the
 * spanned cells.
 */
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using System;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.CommonHTML
{
    public class IncnomeAndExpenseTableHeaderText
    {
        public string PlanHeaderText { get; set; }
        public string ExecutionHeaderText { get; set; }
        public string FooterSummaryText { get; set; }
    }
    /// <summary>
    /// Calls to its methods must be in header-then-numbers order to give a correctly stacked
    /// header.
    /// </summary>
    public class IncomeAndExpenseTableHeaderGenerator
    {
        IncnomeAndExpenseTableHeaderText headerText;
        IGeneratorCommonHelper helper;
        public IncomeAndExpenseTableHeaderGenerator(IncnomeAndExpenseTableHeaderText headerText,
            IGeneratorCommonHelper _htmlGenerator)
        {
            this.headerText = headerText;
            helper = _htmlGenerator;
        }
        /// <summary>
        /// Returns both header rows as one array so the caller adds them together. Every cell uses
        /// the same centred format.
        /// </summary>
        public XElement[] GetTableHeader()
        {
            // The helper's runtime type decides the output flavour. Only the XML helper needs
            // explicit continuation cells under row-spanned cells.
            bool isWordGenerator = helper is XmlGeneratorCommonHelper;
            var columnAlignCenterFormatOptions = TableColumnFormatOptions.GetColumnCenter();
            XElement headerTitleRow1 = helper.CreateRow();
            // Each of the five identifying cells is passed 2 with TableRowSpanType.Start, so it
            // covers this row and the one below.
            XElement colLp = helper.CreateWordColumnRowSpan("Lp.", columnAlignCenterFormatOptions, 2, TableRowSpanType.Start);
            XElement colDivision = helper.CreateWordColumnRowSpan("Dział", columnAlignCenterFormatOptions, 2, TableRowSpanType.Start);
            XElement colChapter = helper.CreateWordColumnRowSpan("Rozdział", columnAlignCenterFormatOptions, 2, TableRowSpanType.Start);
            XElement colParagraph = helper.CreateWordColumnRowSpan("§", columnAlignCenterFormatOptions, 2, TableRowSpanType.Start);
            XElement colName = helper.CreateWordColumnRowSpan("Nazwa", columnAlignCenterFormatOptions, 2, TableRowSpanType.Start);
            // Plan, execution and percentage captions are passed 0 and 3. Row two supplies exactly
            // three subcolumn cells under each of them.
            XElement colPlan = helper.CreateColumn(headerText.PlanHeaderText, columnAlignCenterFormatOptions, 0, 3);
            XElement colExecution = helper.CreateColumn(headerText.ExecutionHeaderText, columnAlignCenterFormatOptions, 0, 3);
            XElement colPercentage = helper.CreateColumn("% wykonanie ogółem z tego:", columnAlignCenterFormatOptions, 0, 3);
            headerTitleRow1.Add(colLp);
            headerTitleRow1.Add(colDivision);
            headerTitleRow1.Add(colChapter);
            headerTitleRow1.Add(colParagraph);
            headerTitleRow1.Add(colName);
            headerTitleRow1.Add(colPlan);
            headerTitleRow1.Add(colExecution);
            headerTitleRow1.Add(colPercentage);
            XElement headerRow2 = helper.CreateRow();
            // For the XML helper, five empty Span cells continue the five Start cells of row one,
            // keeping row two at 14 cells. Other helpers get only the nine subcolumn cells in row
            // two.
            if (isWordGenerator)
            {
                headerRow2.Add(helper.CreateWordColumnRowSpan(string.Empty, columnAlignCenterFormatOptions, 0, TableRowSpanType.Span));//lp
                headerRow2.Add(helper.CreateWordColumnRowSpan(string.Empty, columnAlignCenterFormatOptions, 0, TableRowSpanType.Span));//dzial
                headerRow2.Add(helper.CreateWordColumnRowSpan(string.Empty, columnAlignCenterFormatOptions, 0, TableRowSpanType.Span));//chapt
                headerRow2.Add(helper.CreateWordColumnRowSpan(string.Empty, columnAlignCenterFormatOptions, 0, TableRowSpanType.Span));// paragraph
                headerRow2.Add(helper.CreateWordColumnRowSpan(string.Empty, columnAlignCenterFormatOptions, 0, TableRowSpanType.Span));//name
            }
            // The nine subcolumns repeat the same three captions in the order plan, execution,
            // percentage. Data rows and the summary row add their values in this same order.
            XElement colPlanGeneral = helper.CreateColumn("ogółem", columnAlignCenterFormatOptions);
            XElement colPlanCurremt = helper.CreateColumn("bieżące", columnAlignCenterFormatOptions);
            XElement colPlanCapital = helper.CreateColumn("majątkowe", columnAlignCenterFormatOptions);
            XElement colWykonanieGeneral = helper.CreateColumn("ogółem", columnAlignCenterFormatOptions);
            XElement colWykonanieCurremnt = helper.CreateColumn("bieżące", columnAlignCenterFormatOptions);
            XElement colWykonanileCapital = helper.CreateColumn("majątkowe", columnAlignCenterFormatOptions);
            XElement colSummaryPerceGeneral = helper.CreateColumn("ogółem", columnAlignCenterFormatOptions);
            XElement colSummaryPercentCurremt = helper.CreateColumn("bieżące", columnAlignCenterFormatOptions);
            XElement colSummaryPercentCapital = helper.CreateColumn("majątkowe", columnAlignCenterFormatOptions);
            headerRow2.Add(colPlanGeneral);
            headerRow2.Add(colPlanCurremt);
            headerRow2.Add(colPlanCapital);
            headerRow2.Add(colWykonanieGeneral);
            headerRow2.Add(colWykonanieCurremnt);
            headerRow2.Add(colWykonanileCapital);
            headerRow2.Add(colSummaryPerceGeneral);
            headerRow2.Add(colSummaryPercentCurremt);
            headerRow2.Add(colSummaryPercentCapital);
            return new[] { headerTitleRow1, headerRow2 };
        }
        public XElement GetColumnsNumbers()
        {
            // 14 must match the five identifying columns plus nine value columns built above.
            int columnNumbers = 14;
           return  helper.GetColumsNumbers(columnNumbers);
        }
    }
}
