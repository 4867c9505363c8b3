/*
 * Lays out the alcohol report table: a two-row header, a row of column numbers, and one data row
 * per AddRow call. Every cell is created through the injected IGeneratorCommonHelper, so the same
 * layout comes out as HTML or XML depending on the helper. The paragraph column is optional, and
 * the header, numbering row and every data row must agree on it for the columns to line up.
 */
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsBudged.Service.AlcoholReport.XmlGenerator
{
    public class AlcoholBaseHtmlXMLGenerator : IAlcoholHtmlGenerator
    {
        private readonly IGeneratorCommonHelper helper;
        /// <summary>
        /// Column counts for the numbering row: division, chapter, description, income, expense,
        /// current and asset make 7, and the paragraph column raises it to 8.
        /// </summary>
        protected int noParagraphInTabelColumn = 7;
        protected int displayParagraphInTabelColumn = 8;

        public AlcoholBaseHtmlXMLGenerator(IGeneratorCommonHelper generator)
        {
            helper = generator;
        }
        /// <summary>
        /// Cells follow the header order: division, chapter, paragraph (only when ShowParagraph is
        /// set), description, then income, expense, current and asset. Code cells are centered and
        /// the description is left-aligned; only IsBold is taken from GroupFormat, and amount cells
        /// use AmountFormat as given.
        /// </summary>
        public XElement AddRow(AlcoholReportRecordArguments recordValues)
        {
            XElement row = helper.CreateRow();
            var columNamgeFormat = new TableColumnFormatOptions() { CellTextAligment = CellTextAligment.Center, IsBold = recordValues.GroupFormat.IsBold };
            XElement divisionColumn = helper.CreateColumn(recordValues.Division, columNamgeFormat);
            XElement chapterColumn = helper.CreateColumn(recordValues.Chapter, columNamgeFormat);
            XElement paragrafColumn = helper.CreateColumn(recordValues.Paragraph, columNamgeFormat);
            var columFormat = new TableColumnFormatOptions()
            { CellTextAligment = CellTextAligment.Left, IsBold = recordValues.GroupFormat.IsBold };
            XElement descriptionColumn = helper.CreateColumn(recordValues.Description, columFormat);
            XElement incomeColumn = helper.CreateColumn(recordValues.IncomeValue, recordValues.AmountFormat);
            XElement expenseColumn = helper.CreateColumn(recordValues.ExpenseValue, recordValues.AmountFormat);
            XElement currentColumn = helper.CreateColumn(recordValues.CurrentValue, recordValues.AmountFormat);
            XElement assetColumn = helper.CreateColumn(recordValues.AssetValue, recordValues.AmountFormat);
            row.Add(divisionColumn);
            row.Add(chapterColumn);
            if (recordValues.ShowParagraph)
            {
                row.Add(paragrafColumn);
            }
            row.Add(descriptionColumn);
            row.Add(incomeColumn);
            row.Add(expenseColumn);
            row.Add(currentColumn);
            row.Add(assetColumn);

            return row;
        }
        /// <summary>
        /// The first header row holds the code and description headings, income, expense and the "w
        /// tym:" heading; the second row holds only the current and asset cells, which break "w
        /// tym:" down. Single headings pass 2 as the helper's third argument, while "w tym:" passes
        /// 0 and 2.
        /// </summary>
        public XElement GetTableStructure(bool showParagraph)
        {
            XElement table = helper.CreateTable();
            XElement rowMainHeader = helper.CreateRow();
            ///Wiersz pierwszy.
            table.Add(rowMainHeader);
            XElement col1 = AddHeaderColumnForChapterParAndDescription("Dział");
            rowMainHeader.Add(col1);
            XElement col2 = AddHeaderColumnForChapterParAndDescription("Rozdział");
            rowMainHeader.Add(col2);

            if (showParagraph)
            {
                XElement col3 = AddHeaderColumnForChapterParAndDescription("§");
                rowMainHeader.Add(col3);

            }
            string colName = "Wyszczególnienie";
            XElement col4 = AddHeaderColumnForChapterParAndDescription(colName);
            rowMainHeader.Add(col4);
            var headerFormatCloumn = TableColumnFormatOptions.GetColumnCenterBold(true);
            XElement col5 = helper.CreateColumn("Dochody", headerFormatCloumn, 2);
            rowMainHeader.Add(col5);
            XElement col6 = helper.CreateColumn("Wydatki", headerFormatCloumn, 2);
            rowMainHeader.Add(col6);
            XElement col7 = helper.CreateColumn("w tym:", headerFormatCloumn, 0, 2);
            rowMainHeader.Add(col7);
            //Wiersz/.
            //Wiersz drugi.
            XElement row2 = helper.CreateRow();
            table.Add(row2);
            XElement col8 = helper.CreateColumn("Bieżące", TableColumnFormatOptions.GetColumnCenter(true));
            row2.Add(col8);
            XElement col9 = helper.CreateColumn("Majątkowe", TableColumnFormatOptions.GetColumnCenter(true));
            row2.Add(col9);
            //wiersz/.

            int colums = showParagraph ? displayParagraphInTabelColumn : noParagraphInTabelColumn;

            XElement numbers = helper.GetColumsNumbers(colums);
            table.Add(numbers);

            return table;
        }
        /// <summary>
        /// Shared by the division, chapter, paragraph and description headings, which all use the
        /// same centered format and third argument 2.
        /// </summary>
        private XElement AddHeaderColumnForChapterParAndDescription(string columnName)
        {
            return helper.CreateColumn(columnName, TableColumnFormatOptions.GetColumnCenter(true), 2);
        }
    }
}
