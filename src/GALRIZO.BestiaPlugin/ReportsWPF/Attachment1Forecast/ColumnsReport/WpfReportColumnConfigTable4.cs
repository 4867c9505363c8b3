/*
 * Holds the position symbols for one forecast table and supplies its header by passing them, with
 * the caller's generator and document, to a new Table4.Table4Header.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.ReportsWPF;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport
{
    public class WpfReportColumnConfigTable4 : IWpfColumsReportHeaderConfiguration
    {
        /// <summary>
        /// Seven symbols, exposed live through PositionsSymbol and passed in this order on each
        /// GetTableHeader call.
        /// </summary>
        private List<string> positionsSymbol = new List<string>() { "5", "5.1", "5.1.1", "5.1.1.1", "5.1.1.2", "5.1.1.3", "5.2" };

        public List<string> PositionsSymbol
        {
            get { return positionsSymbol; }
            set { positionsSymbol = value; }
        }

        public XElement[] GetTableHeader(IGeneratorCommonHelper htmlGenerator, PlaningDocumentModel document)
        {
            return new Table4.Table4Header(htmlGenerator).GetTableHeader(positionsSymbol, document);
        }
    }
}
