/*
 * Supplies the revenue and expenditure table builder with HTML elements for the wizard, using
 * HtmlGeneratorCommonHelper for rows, tables and formatted cells. Its title is a bold div instead
 * of a table element.
 */
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsBudged.Service.RevenuesExpenditures
{
    public class RevenExpendHtmHelper : RevenExpendHtmHelperBase
    {
        HtmlGeneratorCommonHelper _htmlHelper = new HtmlGeneratorCommonHelper();

        protected override XElement CreateRow()
        {
            return _htmlHelper.CreateRow();
        }

        protected override XElement CreateTableElement()
        {
            return _htmlHelper.CreateTable();
        }

        protected override XElement CreateColumn(XElement xmlRow)
        {
            // A bare td with no formatting, appended to the row before it is returned.
            XElement clmn = new XElement("td");
            xmlRow.Add(clmn);
            return clmn;
        }

        /// <summary>
        /// Dla wersji htm nie ma tabeli tylko jest zdefiniowany tekst
        /// </summary>
        public override XElement AddTableReportTitleElement(string reportTitle)
        {
            // The title text is returned inside a bold container.
            return new XElement("div", new XAttribute("style", "font-weight:bold; "), reportTitle);
        }

        protected override XElement CreateColumnWithBorder(string text, TableColumnFormatOptions optionColumn)
        {
            // Bordered, formatted cells come from the shared HTML helper, so they match the
            // styling of other HTML reports.
            return _htmlHelper.CreateColumn(text, optionColumn, 0, 0, 0d);
        }
    }
}
