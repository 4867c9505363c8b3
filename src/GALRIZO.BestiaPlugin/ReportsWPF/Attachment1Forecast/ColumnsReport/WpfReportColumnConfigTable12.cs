/*
 * Configures the column report around Table12Header, with the symbols 16.1, 16.2 and 16.3 by
 * default. The setter replaces the list, and GetTableHeader passes that same field to the header,
 * so the header's column numbers follow any replacement.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport
{
    public class WpfReportColumnConfigTable12 : IWpfColumsReportHeaderConfiguration
    {
        private List<string> positionsSymbol = new List<string> { "16.1", "16.2", "16.3" };

        public List<string> PositionsSymbol
        {
            get { return positionsSymbol; }
            set { positionsSymbol = value; }
        }



        public XElement[] GetTableHeader(IGeneratorCommonHelper htmlGenerator, PlaningDocumentModel document)
        {

            var table2Header = new Table12Header(htmlGenerator);
            var header = table2Header.GetTableHeader(positionsSymbol, document);

            return header;
        }


    }
}
