/*
 * Builds a narrower vertical expense table with three money columns (general total, current and
 * assets) through whichever IGeneratorCommonHelper is injected. GetReportTableHeader produces the
 * two header rows and the number row. After that, AddRowForBudgedUnit, AddGroupRecordCommon and
 * SummaryRowGeneral_ForAllPositions each return one body row for the caller to add.
 * ShowParagraphColumn should be set before these calls and left unchanged, since every method uses
 * it to decide whether the paragraph cell, width and number appear, giving 7 columns with it and 6
 * without.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage;
using GALRIZO.BestiaPlugin.Model.ExpenseModel;
using GALRIZO.BestiaPlugin.Service.LegalActXml;
using GALRIZO.BestiaPlugin.Utils;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Service.ExpenseReports.XMLGenerator
{
    public class ExpenseGenVerticalBase
    {
        public IGeneratorCommonHelper Generator { get; }

        public bool HideZeroValueGroup { get; set; }

        public bool ShowParagraphColumn { get; set; }


        public ExpenseGenVerticalBase(IGeneratorCommonHelper generator)
        {
            Generator = generator;
        }


        public virtual XElement GetReportTableHeader(string parHeaderName = "§")
        {
            // Word-style output is detected by the helper's concrete type. Only then are explicit
            // column widths and span-continuation cells emitted.
            var isWordTable = Generator is XmlGeneratorCommonHelper;
            var wordTable = Generator.CreateWordTable();
            if (isWordTable)
            {
                var columnSection = GetColumnsSection();
                wordTable.Add(columnSection);
            }

            var row = Generator.CreateRow();
            var rowNames = Generator.CreateRow();

            wordTable.Add(row);
            wordTable.Add(rowNames);

            // These five header cells start a vertical span over 2 rows, so each covers both
            // header rows.
            var division = Generator.CreateWordColumnRowSpan("Dział",
                TableColumnFormatOptions.GetColumnCenter(), 2, TableRowSpanType.Start, 0);
            var chap = Generator.CreateWordColumnRowSpan("Rozdział",
                TableColumnFormatOptions.GetColumnCenter(), 2, TableRowSpanType.Start, 0);
            var par = Generator.CreateWordColumnRowSpan(parHeaderName,
                TableColumnFormatOptions.GetColumnCenter(), 2, TableRowSpanType.Start, 0);
            var name = Generator.CreateWordColumnRowSpan("Nazwa",
                TableColumnFormatOptions.GetColumnCenter(), 2, TableRowSpanType.Start, 0);
            var expensePositions = Generator.CreateWordColumnRowSpan(ReportHeaderName.WydatkiOgolem,
                TableColumnFormatOptions.GetColumnCenter(), 2, TableRowSpanType.Start, 0);
            // Spans 2 columns, sitting over the current and assets headers placed in the second
            // row.
            var expenseCurrencyInclued = Generator.CreateColumn("w tym:", 
                TableColumnFormatOptions.GetColumnCenter(), 0, 2, 0);
            row.Add(division);
            row.Add(chap);
            if (ShowParagraphColumn)
                row.Add(par);
            row.Add(name);
            row.Add(expensePositions);
            row.Add(expenseCurrencyInclued);

            // For Word output the second row needs one continuation cell under each spanning cell:
            // division, chapter, the optional paragraph, name and general total. That gives 5 or 4
            // cells before the current and assets headers.
            if (isWordTable)
            {
                rowNames.Add(Generator.CreateWordColumnRowSpan(string.Empty,
                    TableColumnFormatOptions.GetColumnCenter(), 0, TableRowSpanType.Span, 0));
                rowNames.Add(Generator.CreateWordColumnRowSpan(string.Empty,
                    TableColumnFormatOptions.GetColumnCenter(), 0, TableRowSpanType.Span, 0));
                if (ShowParagraphColumn)
                    rowNames.Add(Generator.CreateWordColumnRowSpan(string.Empty,
                        TableColumnFormatOptions.GetColumnCenter(), 0, TableRowSpanType.Span, 0));

                rowNames.Add(Generator.CreateWordColumnRowSpan(string.Empty,
                    TableColumnFormatOptions.GetColumnCenter(), 0, TableRowSpanType.Span, 0));
                rowNames.Add(Generator.CreateWordColumnRowSpan(string.Empty,
                    TableColumnFormatOptions.GetColumnCenter(), 0, TableRowSpanType.Span, 0));

            }

            var expenseCurrent = Generator.CreateColumn(ReportHeaderName.WydatkiBiezace,
                TableColumnFormatOptions.GetColumnCenter(), 0, 0, 0);
            rowNames.Add(expenseCurrent);

            var expenseAssets = Generator.CreateColumn(ReportHeaderName.WydatkiMajatkowe,
                TableColumnFormatOptions.GetColumnCenter(), 0, 0, 0);
            rowNames.Add(expenseAssets);

            // The number row gets 7 or 6 cells, one per column.
            var numbers = Generator.GetColumsNumbers(GetColumnCount());
            wordTable.Add(numbers);
            return wordTable;
        }

        /// <summary>
        /// Widths are listed in column order. Without the paragraph column, its 41.25 is folded
        /// into the name width (143.25 + 41.25 = 184.5), so both layouts total 497.5.
        /// </summary>
        private XElement GetColumnsSection()
        {
            var columnSection = Generator.CreateRowWordColumnDivid();
            if (ShowParagraphColumn)
            {
                columnSection.Add(Generator.CreateWordColumnWidth(38.25));
                columnSection.Add(Generator.CreateWordColumnWidth(42));
                columnSection.Add(Generator.CreateWordColumnWidth(41.25));
                columnSection.Add(Generator.CreateWordColumnWidth(143.25));
                columnSection.Add(Generator.CreateWordColumnWidth(80.25));
                columnSection.Add(Generator.CreateWordColumnWidth(77.25));
                columnSection.Add(Generator.CreateWordColumnWidth(75));
            }
            else
            {
                columnSection.Add(Generator.CreateWordColumnWidth(38.25));
                columnSection.Add(Generator.CreateWordColumnWidth(42));
                columnSection.Add(Generator.CreateWordColumnWidth(184.5));
                columnSection.Add(Generator.CreateWordColumnWidth(80.25));
                columnSection.Add(Generator.CreateWordColumnWidth(77.25));
                columnSection.Add(Generator.CreateWordColumnWidth(75));
            }
            return columnSection;
        }

        /// <summary>
        /// Takes sums that are already formatted as strings and writes them bold and right-aligned.
        /// </summary>
        public virtual XElement SummaryRowGeneral_ForAllPositions(string sumofExpenseGeneral,
              string sumOfCurrentExpense, string sumOfAssetsExpense)
        {
            var row = Generator.CreateRow();
            // The label spans the code and name columns, 4 or 3, so the three sums sit under the
            // money columns.
            var colspan = ShowParagraphColumn ? 4 : 3;

            var name = Generator.CreateColumn(ReportHeaderName.Ogolem,
                 TableColumnFormatOptions.GetColumnCenterBold(), 0, colspan, 0);
            var sumOfGeneralExpense = Generator.CreateColumn(sumofExpenseGeneral,
                TableColumnFormatOptions.GetColumnAlignRightBold(), 0, 0, 0);
            var over_sumOfCurrentExpense = Generator.CreateColumn(sumOfCurrentExpense,
                TableColumnFormatOptions.GetColumnAlignRightBold(), 0, 0, 0);
            var sumOfAssetsExpense_essts = Generator.CreateColumn(sumOfAssetsExpense,
                TableColumnFormatOptions.GetColumnAlignRightBold(), 0, 0, 0);


            row.Add(name);
            row.Add(sumOfGeneralExpense);
            row.Add(over_sumOfCurrentExpense);
            row.Add(sumOfAssetsExpense_essts);

            return row;
        }

        public virtual XElement AddGroupRecordCommon(IExpGroupDrawindDataArgs groupData,
            TableColumnFormatOptions formatOptions)
        {
            var row = Generator.CreateRow();
            // All three placeholder cells are created, but the paragraph one is added only when
            // that column is shown.
            var eMPTYDiv = Generator.CreateColumn(string.Empty, formatOptions, 0, 0, 0);
            var eMPTYChpt = Generator.CreateColumn(string.Empty, formatOptions, 0, 0, 0);
            var eMPTYParagraph = Generator.CreateColumn(string.Empty, formatOptions, 0, 0, 0);
            // The description uses the caller's format, while the three sums keep a fixed right
            // alignment.
            var nameGroup = Generator.CreateColumn(groupData.GroupDescription, formatOptions, 0, 0, 0);
            var sumOfGeneralExpense = Generator.CreateColumn(groupData.SumOfGeneralExpense,
                TableColumnFormatOptions.GetColumnAlignRight(), 0, 0, 0);
            var sumOfCurrentExpense = Generator.CreateColumn(groupData.SumOfCurrentExpense,
            TableColumnFormatOptions.GetColumnAlignRight(), 0, 0, 0);
            var sumOfAssetsExpense = Generator.CreateColumn(groupData.SumOfAssetsExpense,
                TableColumnFormatOptions.GetColumnAlignRight(), 0, 0, 0);

            row.Add(eMPTYDiv);
            row.Add(eMPTYChpt);

            if (ShowParagraphColumn)
                row.Add(eMPTYParagraph);

            row.Add(nameGroup);
            row.Add(sumOfGeneralExpense);
            row.Add(sumOfCurrentExpense);
            row.Add(sumOfAssetsExpense);


            return row;
        }

        /// <summary>
        /// Paragraph-level units get plain right alignment; every other level gets bold.
        /// </summary>
        protected TableColumnFormatOptions GetStyleForBudgedUnitMoneyColumn1(ClassificationUnitItem unitIName)
        {
            if (unitIName.BudgedUnitName == BudgedUnitName.Paragraph)
            {
                return TableColumnFormatOptions.GetColumnAlignRight();
            }
            return TableColumnFormatOptions.GetColumnAlignRightBold();

        }

        public XElement AddRowForBudgedUnit(ClassificationUnitItem budgedUnitItem,
            string symbolName, IVertiCalExpenseReportSumary columnSummary)
        {
            var row = Generator.CreateRow();
            var format = TableColumnFormatOptions.GetColumnAlignRight();

            //column - div
            var divSymbol = this.GetUnitSymboForItemName(budgedUnitItem, BudgedUnitName.Div, symbolName);
            var cln1 = Generator.CreateColumn(divSymbol,
                TableColumnFormatOptions.GetColumnCenter(), 0, 0, 0);

            var chapterSymbol = this.GetUnitSymboForItemName(budgedUnitItem, BudgedUnitName.Chapter, symbolName);
            var clmn2 = Generator.CreateColumn(chapterSymbol,
                TableColumnFormatOptions.GetColumnCenter(), 0, 0, 0);

            var paragraphSymbol = this.GetUnitSymboForItemName(budgedUnitItem, BudgedUnitName.Paragraph, symbolName);
            var column3 = Generator.CreateColumn(paragraphSymbol,
                TableColumnFormatOptions.GetColumnCenter(), 0, 0, 0);

            var description = GetUnitDescriptionForThisKindOfUnit(budgedUnitItem);

            var cln3 = Generator.CreateColumn(description, TableColumnFormatOptions.GetColumnAlignLeft(), 0, 0, 0);

            // The three money values are formatted with XmlHelper.ValueToDoublePrecision and
            // right-aligned without bold at every level.
            var cln4 = Generator.CreateColumn(XmlHelper.ValueToDoublePrecision(columnSummary.GeneralValue), format, 0, 0, 0);
            var cln5 = Generator.CreateColumn(XmlHelper.ValueToDoublePrecision(columnSummary.GeneralCurrent), format, 0, 0, 0);
            var cln6 = Generator.CreateColumn(XmlHelper.ValueToDoublePrecision(columnSummary.GeneralAssets), format, 0, 0, 0);

            row.Add(cln1);
            row.Add(clmn2);
            if (ShowParagraphColumn)
            {
                row.Add(column3);
            }
            row.Add(cln3);
            row.Add(cln4);
            row.Add(cln5);
            row.Add(cln6);

            return row;
        }


        /// <summary>
        /// Both branches return the unit's Text, so the result is the same for every level.
        /// </summary>
        protected string GetUnitDescriptionForThisKindOfUnit(ClassificationUnitItem unitItem)
        {
            string ret = string.Empty;

            if (unitItem.BudgedUnitName == BudgedUnitName.Paragraph)
            {
                ret = unitItem.Text;
            }
            else
            {
                ret = unitItem.Text;
            }

            return ret;
        }



        /// <summary>
        /// Returns symbol when the unit's level equals unitType, otherwise an empty string rather
        /// than null.
        /// </summary>
        protected string GetUnitSymboForItemName
            (ClassificationUnitItem unit, BudgedUnitName unitType, string symbol)
        {
            if (unit.BudgedUnitName == unitType)
                return symbol;
            else
                return string.Empty;
        }


        /// <summary>
        /// Must agree with the header cells and the GetColumnsSection widths: 7 with the paragraph
        /// column, 6 without.
        /// </summary>
        protected int GetColumnCount()
        {
            if (ShowParagraphColumn)
                return 7;
            else
                return 6;
        }


        internal XElement AddTableReportTitleElement(TaskKind bKind)
        {
            // The title text comes from the GetDescription extension on the TaskKind value.
            var textTitle = bKind.GetDescription();
            return Generator.CreateTableReportTitle(textTitle);
        }
    }
}
