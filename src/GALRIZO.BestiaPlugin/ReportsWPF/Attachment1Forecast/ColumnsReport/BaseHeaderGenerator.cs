/*
 * Builds one header row of fixed numbering cells through the injected IGeneratorCommonHelper. The
 * helper comes in through the constructor and is the only state. AddLpNumbers asks it for a row
 * and then for twelve cells, "Lp." followed by the position numbers from 1 to 1.2.2. It appends
 * them in numeric order, all with the same alignment format.
 */
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport
{
    // Klasa służy za bazową dla generatorów nagłówków komponentów do paczki Word.
    class BaseHeaderGenerator
    {
        /// <summary>
        /// Creates every row and cell element here. The setter is public, so the helper can be
        /// replaced after construction.
        /// </summary>
        public IGeneratorCommonHelper htmlGenerator { get; set; }

        public BaseHeaderGenerator(IGeneratorCommonHelper htmlGenerator)
        {
            this.htmlGenerator = htmlGenerator;
        }
        private XElement AddLpNumbers(TableColumnFormatOptions optionAlignCenter, string columnsSymbol)
        {
            XElement Xrow = htmlGenerator.CreateRow();

            // Both trailing arguments are 0. At the call in PageHeaderGenerator.GetXml those two
            // slots receive RowSpan and ColSpan, so no cell here carries a span value.
            XElement Xlp = htmlGenerator.CreateColumn("Lp.", optionAlignCenter, 0, 0);
            XElement X1 = htmlGenerator.CreateColumn("1", optionAlignCenter, 0, 0);
            XElement X1_1 = htmlGenerator.CreateColumn("1.1", optionAlignCenter, 0, 0);
            XElement X1_1_1 = htmlGenerator.CreateColumn("1.1.1", optionAlignCenter, 0, 0);
            XElement X1_1_2 = htmlGenerator.CreateColumn("1.1.2", optionAlignCenter, 0, 0);
            XElement X1_1_3 = htmlGenerator.CreateColumn("1.1.3", optionAlignCenter, 0, 0);
            XElement X1_1_3_1 = htmlGenerator.CreateColumn("1.1.3.1", optionAlignCenter, 0, 0);
            XElement X1_1_4 = htmlGenerator.CreateColumn("1.1.4", optionAlignCenter, 0, 0);
            XElement X1_1_5 = htmlGenerator.CreateColumn("1.1.5", optionAlignCenter, 0, 0);
            XElement X1_2 = htmlGenerator.CreateColumn("1.2", optionAlignCenter, 0, 0);
            XElement X1_2_1 = htmlGenerator.CreateColumn("1.2.1", optionAlignCenter, 0, 0);
            XElement X1_2_2 = htmlGenerator.CreateColumn("1.2.2", optionAlignCenter, 0, 0);

            Xrow.Add(Xlp);
            Xrow.Add(X1);
            Xrow.Add(X1_1);
            Xrow.Add(X1_1_1);
            Xrow.Add(X1_1_2);
            Xrow.Add(X1_1_3);
            Xrow.Add(X1_1_3_1);
            Xrow.Add(X1_1_4);
            Xrow.Add(X1_1_5);
            Xrow.Add(X1_2);
            Xrow.Add(X1_2_1);
            Xrow.Add(X1_2_2);

            return Xrow;
        }
    }
}
