/*
 * Stores the position symbols for one forecast table and builds its header by handing them, with
 * the caller's generator and document, to a new Table5.Table5Header.
 */
using System.Collections.Generic;
using GALRIZO.BestiaPlugin.Service;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Utils;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport
{
    public class WpfReportColumnConfigTable5 : IWpfColumsReportHeaderConfiguration
    {
        /// <summary>
        /// Four symbols; the property returns and replaces this same list for later GetTableHeader
        /// calls.
        /// </summary>
        private List<string> positionsSymbol = new List<string>() { "6", "7", "8.1", "8.2" };

        public List<string> PositionsSymbol
        {
            get { return positionsSymbol; }
            set { positionsSymbol = value; }
        }

        public XElement[] GetTableHeader(IGeneratorCommonHelper htmlGenerator, PlaningDocumentModel document)
        {
            return new Table5.Table5Header(htmlGenerator).GetTableHeader(positionsSymbol, document);
        }
    }
}
