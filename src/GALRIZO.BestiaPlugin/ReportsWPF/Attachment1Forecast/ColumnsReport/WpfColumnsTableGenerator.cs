/*
 * Assembles one table element: header rows from the configuration, then body rows from the body
 * generator. The configuration's PositionsSymbol feeds the body, and the configurations pass their
 * own symbol list to the header builder as well. The first constructor creates a
 * ColumnCommonTableBodyGenerator on the same element helper; the second accepts any body
 * generator.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport
{
    public class WpfColumnsTableGenerator
    {
        public IGeneratorCommonHelper htmlGenerator { get; set; }

        private IColumnCommonTableBodyGenerator tableBodyGenerator = null;

        private IWpfColumsReportHeaderConfiguration tableConfig = null;



        public WpfColumnsTableGenerator(IGeneratorCommonHelper htmlGenerator, IWpfColumsReportHeaderConfiguration tableConfig)
        {
            this.htmlGenerator = htmlGenerator;

            tableBodyGenerator = new ColumnCommonTableBodyGenerator(this.htmlGenerator);

            this.tableConfig = tableConfig;
        }

        public WpfColumnsTableGenerator(IGeneratorCommonHelper htmlGenerator, IWpfColumsReportHeaderConfiguration tableConfig, IColumnCommonTableBodyGenerator tablebodyGenerator)
        {
            this.htmlGenerator = htmlGenerator;

            this.tableBodyGenerator = tablebodyGenerator;

            this.tableConfig = tableConfig;


        }

        public XElement GetReport(WpfReportOptions options, PlaningDocumentModel document)
        {




            var table = htmlGenerator.CreateTable();



            // The header goes in first because Add appends children in call order, placing the
            // body rows after it.
            XElement[] header = tableConfig.GetTableHeader(htmlGenerator, document);
            table.Add(header);

            XElement[] body = tableBodyGenerator.GetReport(options, document, tableConfig.PositionsSymbol);
            table.Add(body);


            return table;
        }
    }
}
