/*
 * Supplies the revenue and expenditure table builder with XML elements for the VELVENEX export,
 * delegating each element to XmlGeneratorCommonHelper. The table it creates begins with a
 * column-width row for the four report columns, and the base class then adds its header rows after
 * that row.
 */
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsBudged.Service.RevenuesExpenditures
{
    public class RevenExpendEAPxmlHelper : RevenExpendHtmHelperBase
    {
        private readonly XmlGeneratorCommonHelper helper;

        public RevenExpendEAPxmlHelper() : base()
        {
            helper = new XmlGeneratorCommonHelper();
        }

        protected override XElement CreateRow()
        {

            return helper.CreateRow();
        }

        protected override XElement CreateTableElement()
        {
            XElement table = helper.CreateWordTable();
            XElement columnsGroupRow = helper.CreateRowWordColumnDivid();

            // Widths go in column order: number, description, paragraph symbol, plan value. The
            // description column is by far the widest.
            columnsGroupRow.Add(helper.CreateWordColumnWidth(30.75));
            columnsGroupRow.Add(helper.CreateWordColumnWidth(300.75));
            columnsGroupRow.Add(helper.CreateWordColumnWidth(78.75));
            columnsGroupRow.Add(helper.CreateWordColumnWidth(91.5));

            table.Add(columnsGroupRow);

            return table;
        }

        protected override XElement CreateColumn(XElement xmlRow)
        {
            XElement xmlColumn = helper.CreateColumn();
            // The new cell is attached to the row before it is returned, so callers must not add
            // it a second time.
            xmlRow.Add(xmlColumn);

            return xmlColumn;
        }

        /// <summary>
        /// W raporcie velvenex tutaj jest zwrócony tekst tytułu w tabeli
        /// </summary>
        public override XElement AddTableReportTitleElement(string reportTitle)
        {
            // In this format the title is an element produced by the helper rather than free text.
            return helper.CreateTableReportTitle(reportTitle);
        }

        protected override XElement CreateColumnWithBorder(string text, TableColumnFormatOptions optionColumn)
        {
            return helper.CreateColumn(text, optionColumn, 0, 0, 0);

        }
    }
}
