/*
 * Holds the base for header builders, which only stores the element helper shared by its
 * subclasses. It also holds Table12Header, which builds three header rows: a label cell and one
 * grouped caption, then three captions below them, then a row of column numbers from the caller's
 * symbols.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport
{
    public abstract class TableHeader : ITableHeader
    {
        /// <summary>
        /// Set once by the constructor and used by every subclass to create rows and cells.
        /// </summary>
        protected IGeneratorCommonHelper htmlGenerator;

        public abstract XElement[] GetTableHeader(List<string> columnHeaderPositons, PlaningDocumentModel document);

        public TableHeader(IGeneratorCommonHelper htmlGenerator)
        {
            this.htmlGenerator = htmlGenerator;
        }
    }

    public class Table12Header : TableHeader
    {

        public Table12Header(IGeneratorCommonHelper htmlGenerator)
            : base(htmlGenerator)
        {
        }

        public override XElement[] GetTableHeader(List<string> columnHeaderPositons, PlaningDocumentModel document)
        {
            var format = TableColumnFormatOptions.GetColumnCenter();
            format.FontSize = 7;

            // The group caption is computed from the document header rather than fixed here, so it
            // can differ per document.
            var header = Section16SummaryRowLegalActBase.GetSymbol16ColumnHeaderText(document.Header);

            var row1 = htmlGenerator.CreateRow();


            var cell1 = htmlGenerator.CreateColumn("Wyszczególnienie", format, 2);
            var cell2 = htmlGenerator.CreateColumn(header, format, 0, 3);
            // Index 17 is appended inside the group caption cell, after its text.
            cell2.Add(htmlGenerator.CreateIndex(17));





            row1.Add(cell1);
            row1.Add(cell2);

            var row2 = htmlGenerator.CreateRow();
            var cell21 = htmlGenerator.CreateColumn(" Stopień niezachowania relacji zrównoważenia wydatków bieżących, o której mowa w poz. 8.2.", format);

            var cell22 = htmlGenerator.CreateColumn(" Stopień niezachowania wskaźnika spłaty zobowiązań, o którym mowa w poz. 9.7.", format);

            var cell23 = htmlGenerator.CreateColumn(" Stopień niezachowania wskaźnika spłaty zobowiązań, o którym mowa w poz. 9.7.1.", format);

            row2.Add(cell21);
            row2.Add(cell22);
            row2.Add(cell23);

            // Column numbers come from columnHeaderPositons, the same list the body uses for its
            // cells.
            var row3 = HeaderGeneratorHelper.AddLpNumbers(htmlGenerator, format, columnHeaderPositons);


            return new List<XElement>
            {
                row1,
                row2,
                row3

            }.ToArray();
        }

        /// <summary>
        /// Returns a new list with Lp first and the given symbols after it; the input list is left
        /// unchanged.
        /// </summary>
        private static List<string> FormatHeaderText(List<string> columnHeaderPositons)
        {


            List<string> list = new List<string> { "Lp" };
            list.AddRange(columnHeaderPositons);
            return list;
        }




    }
}
