/*
 * Builds the parts of an income report table through an IGeneratorCommonHelper, so the same layout
 * code serves whichever output the helper produces. The parts are the title, a header with column
 * names and numbering, group header rows, one row per classification unit and a summary row. The
 * table has four columns, or five when the Rozdział column is shown, and each method that draws a
 * row keeps to that count. Only when the helper is an XmlGeneratorCommonHelper does the header
 * also get a section of fixed column widths.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage;
using GALRIZO.BestiaPlugin.Utils;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Service.IncomeReports.XMLGenerator
{
    public class IncomeGeneratorBase
    {
        /// <summary>
        /// Shared by every method. Its concrete type decides the output format and whether the
        /// width section is added to the header.
        /// </summary>
        private IGeneratorCommonHelper htmlhelper;

        public IncomeGeneratorBase(IGeneratorCommonHelper htmlhelper)
        {
            this.htmlhelper = htmlhelper;
        }

        #region Title Row
        /// <summary>
        /// Returns one or two rows: an optional empty separator row, then a bold centred row with
        /// the group's description. Each row is a single cell spanning the whole table width.
        /// Example: showRodzajColumn true gives span 5, matching Dział, Rozdział, §, Nazwa and Plan
        /// ogółem.
        /// </summary>
        public virtual List<XElement> GetTableGroupHeader(ParagraphGroupType groupType, bool showRodzajColumn, bool addLineSeparator)
        {
            int span = showRodzajColumn ? 5 : 4;

            List<XElement> xResult = new List<XElement>();

            if (addLineSeparator)
            {
                XElement xSeparatorRow = htmlhelper.CreateRow();
                XElement xColSeparator = htmlhelper.CreateColumn(string.Empty, TableColumnFormatOptions.GetColumnCenter(false), 0, span);
                xSeparatorRow.Add(xColSeparator);
                xResult.Add(xSeparatorRow);
            }

            XElement xRow = htmlhelper.CreateRow();
            XElement xColumn = htmlhelper.CreateColumn(groupType.GetDescription(), TableColumnFormatOptions.GetColumnCenterBold(true), 0, span);
            xRow.Add(xColumn);
            xResult.Add(xRow);

            return xResult;
        }

        #endregion

        #region summary bottom

        private const string Const_SummaryText = "w tym z tytułu dotacji i środków na finansowanie wydatków na realizację zadań finansowanych z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3";

        /// <summary>
        /// The cell count follows the header: one empty cell for Dział, one for Rozdział when
        /// shown, one for §, then the text and the value. That makes 5 cells with the chapter
        /// column and 4 without.
        /// </summary>
        public virtual XElement DrawSummarUnderUnitSecondRow(IncomeSummaryArgs args)
        {
            XElement xRow = htmlhelper.CreateRow();

            XElement xColumn = htmlhelper.CreateColumn(string.Empty, TableColumnFormatOptions.GetColumnCenter(true));
            xRow.Add(xColumn);

            if (args.ShowChapterColumn)
            {
                XElement xColumnEmptyChapterColumn = htmlhelper.CreateColumn(String.Empty, TableColumnFormatOptions.GetColumnCenter(true));
                xRow.Add(xColumnEmptyChapterColumn);
            }

            XElement xColumnEmpty = htmlhelper.CreateColumn(string.Empty, TableColumnFormatOptions.GetColumnCenter(true));
            xRow.Add(xColumnEmpty);


            XElement xColumnText = htmlhelper.CreateColumn(Const_SummaryText, TableColumnFormatOptions.GetColumnAlignLeft(true));
            xRow.Add(xColumnText);

            XElement xColumn2 = htmlhelper.CreateColumn(XmlHelper.ValueToDoublePrecision(args.ValueInGroup), TableColumnFormatOptions.GetColumnAlignRight(true));
            xRow.Add(xColumn2);


            return xRow;
        }

        #endregion

        #region Header

        /// <summary>
        /// The type test decides whether width definitions go in before the rows; other helpers get
        /// only the header row and the row from GetColumsNumbers.
        /// </summary>
        public virtual XElement DrawHtmlTableHeaderAndColumnNumber(bool showChapterColumn)
        {
            bool isWord = htmlhelper is XmlGeneratorCommonHelper;

            int columnCount = GetColumnCount(showChapterColumn);

            XElement xTable = htmlhelper.CreateWordTable();

            if (isWord)
            {
                var columns = GetColumnsSection(showChapterColumn);
                xTable.Add(columns);
            }

            XElement xRow = htmlhelper.CreateRow();
            xTable.Add(xRow);


            XElement xColumnDzial = htmlhelper.CreateColumn("Dział", TableColumnFormatOptions.GetColumnCenter(true));
            xRow.Add(xColumnDzial);

            if (showChapterColumn)
            {
                XElement xColumnRozdzial = htmlhelper.CreateColumn("Rozdział", TableColumnFormatOptions.GetColumnCenter(true));
                xRow.Add(xColumnRozdzial);
            }

            XElement xColumnParagraf = htmlhelper.CreateColumn("§", TableColumnFormatOptions.GetColumnCenter(true));
            xRow.Add(xColumnParagraf);

            XElement xColumnNazwa = htmlhelper.CreateColumn("Nazwa", TableColumnFormatOptions.GetColumnCenter(true));
            xRow.Add(xColumnNazwa);

            XElement xColumnPlan = htmlhelper.CreateColumn("Plan ogółem", TableColumnFormatOptions.GetColumnCenter(true));
            xRow.Add(xColumnPlan);

            // GetColumsNumbers receives the same count as the header row has cells, so the two
            // rows line up.
            XElement xColumnQtables = htmlhelper.GetColumsNumbers(columnCount);
            xTable.Add(xColumnQtables);

            return xTable;
        }

        #endregion

        #region Table Rows for positions

        /// <summary>
        /// The symbol lands only in the column that matches the unit's level, and the other symbol
        /// columns stay empty. Example: a Chapter unit with showChapter true puts the symbol under
        /// Rozdział and leaves Dział and § blank. With showChapter false, a chapter symbol appears
        /// nowhere in the row.
        /// </summary>
        public XElement UnitHtmlRow(ClassificationUnitItem baseUnit, string symbol, string sumPlan, bool showChapter)
        {
            XElement xRow = htmlhelper.CreateRow();

            string dividSymbolText = GetDicisionSymbolText(baseUnit, symbol);
            XElement xColumnDicision = htmlhelper.CreateColumn(dividSymbolText, TableColumnFormatOptions.GetColumnCenter(true));
            xRow.Add(xColumnDicision);

            if (showChapter)
            {
                string chapterSymbolText = GetChapterSymbolText(baseUnit, symbol);
                XElement xColumnChapter = htmlhelper.CreateColumn(chapterSymbolText, TableColumnFormatOptions.GetColumnCenter(true));
                xRow.Add(xColumnChapter);
            }

            string paragraphSymbolText = GetParagraphSymbolText(baseUnit, symbol);
            XElement xColumnParagraph = htmlhelper.CreateColumn(paragraphSymbolText, TableColumnFormatOptions.GetColumnCenter(true));
            xRow.Add(xColumnParagraph);

            DrawLastColomnWithNameAndValue(baseUnit, sumPlan, xRow);

            return xRow;
        }

        /// <summary>
        /// Returns the symbol only for a Div unit and an empty string otherwise. The two methods
        /// below do the same for Chapter and Paragraph.
        /// </summary>
        private string GetDicisionSymbolText(ClassificationUnitItem baseUnit, string symbol)
        {
            string signSymbol = string.Empty;
            if (baseUnit.BudgedUnitName == BudgedUnitName.Div)
            {
                signSymbol = symbol;
            }
            return signSymbol;
        }

        private string GetChapterSymbolText(ClassificationUnitItem baseUnit, string symbol)
        {
            string signSymbol = string.Empty;
            if (baseUnit.BudgedUnitName == BudgedUnitName.Chapter)
            {
                signSymbol = symbol;
            }
            return signSymbol;
        }

        private string GetParagraphSymbolText(ClassificationUnitItem baseUnit, string symbol)
        {
            string signSymbol = string.Empty;
            if (baseUnit.BudgedUnitName == BudgedUnitName.Paragraph)
            {
                signSymbol = symbol;
            }
            return signSymbol;
        }

        /// <summary>
        /// Must agree with the span in GetTableGroupHeader and with the number of cells the header
        /// and unit rows add.
        /// </summary>
        private int GetColumnCount(bool showRozdzialColumn)
        {
            if (!showRozdzialColumn)
                return 4;

            return 5;
        }

        /// <summary>
        /// dla wordovych kolumn
        /// </summary>
        /// <param name="showRozdzialColumn"></param>
        /// <returns></returns>
        private XElement GetColumnsSection(bool showRozdzialColumn)
        {
            // The widths sum to 502.5 in both layouts: with Rozdział they are 36.75 + 52.5 + 36 +
            // 289.5 + 87.75, and without it 36.75 + 36 + 342 + 87.75. Nazwa takes 289.5 + 52.5 =
            // 342, so the table keeps its overall width when the chapter column is dropped. The
            // order follows the header cells.
            XElement table = htmlhelper.CreateRowWordColumnDivid();

            if (showRozdzialColumn)
            {
                table.Add(htmlhelper.CreateWordColumnWidth(36.75));
                table.Add(htmlhelper.CreateWordColumnWidth(52.5));
                table.Add(htmlhelper.CreateWordColumnWidth(36));
                table.Add(htmlhelper.CreateWordColumnWidth(289.50));
                table.Add(htmlhelper.CreateWordColumnWidth(87.75));
            }
            else
            {
                table.Add(htmlhelper.CreateWordColumnWidth(36.75));
                table.Add(htmlhelper.CreateWordColumnWidth(36));
                table.Add(htmlhelper.CreateWordColumnWidth(342));
                table.Add(htmlhelper.CreateWordColumnWidth(87.75));
            }

            return table;
        }

        /// <summary>
        /// Appends Nazwa left-aligned and the already formatted plan sum right-aligned, which are
        /// the last two columns of every unit row.
        /// </summary>
        private void DrawLastColomnWithNameAndValue(ClassificationUnitItem baseUnit, string sumPlan, XElement xml)
        {
            XElement xColumnName = htmlhelper.CreateColumn(baseUnit.Text, TableColumnFormatOptions.GetColumnAlignLeft(true));
            xml.Add(xColumnName);


            XElement xColumnPlan = htmlhelper.CreateColumn(sumPlan, TableColumnFormatOptions.GetColumnAlignRight(true));
            xml.Add(xColumnPlan);

        }

        #endregion

        #region Break Element

        public XElement AddBreakElement()
        {
            return htmlhelper.CreateNewLineElement();
        }

        #endregion

        #region Title

        /// <summary>
        /// Upper-cases the title before the helper builds the title element, so a null title throws
        /// here.
        /// </summary>
        public XElement GetReportKindTitleName(string title)
        {
            return htmlhelper.CreateTableReportTitle(title.ToUpper());
        }
       
        #endregion

    }
}
