/*
 * Builds the full column report of the forecast attachment by producing each table in turn and
 * collecting them into one array of XElements. For each table, a WpfColumnsTableGenerator is
 * created with the shared htmlGenerator and that table's configuration object, then asked for its
 * report with the same options and document. A page break element goes between consecutive tables.
 * Table 6 also gets a ColumnTable6BodyGenerator, table 11's configuration is built from the
 * document, and table 12 is added only when a document header value is positive.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport.Generator;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport.Table1;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport.Table2;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport.Table6;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport
{
    public class WpfForecastColumnRaportMarge
    {
        /// <summary>
        /// The generator given here is reused for every table generator and every page break in
        /// GenerateTables.
        /// </summary>
        public WpfForecastColumnRaportMarge(IGeneratorCommonHelper htmlGenerator)
        {
            this.htmlGenerator              = htmlGenerator;
        }
        #region Public methods
        /// <summary>
        /// Returns table 1, break, table 2 and so on up to table 11, then a break and table 12 only
        /// if the condition holds. Without table 12 the array has 21 elements (11 tables, 10
        /// breaks); with it, 23. No break follows the last table.
        /// </summary>
        public XElement[] GenerateTables(WpfReportOptions options, PlaningDocumentModel document)
        {
            List<XElement> elementy = new List<XElement>();
            var table1Body = new WpfColumnsTableGenerator(htmlGenerator, new Table1.WpfReportColumnConfigTable1());
            var table1BodyTab      = table1Body.GetReport(options, document);
            elementy.Add(table1BodyTab);
            elementy.Add(htmlGenerator.CreatePageDivide());

            var table2Body = new WpfColumnsTableGenerator(htmlGenerator, new Table2.WpfReportColumnConfigTable2());
            var table2BodyTab      = table2Body.GetReport(options, document);
            elementy.Add(table2BodyTab);
            elementy.Add(htmlGenerator.CreatePageDivide());

            var table3Body = new WpfColumnsTableGenerator(htmlGenerator, new WpfReportColumnConfigTable3());
            var table3BodyTab      = table3Body.GetReport(options, document);
            elementy.Add(table3BodyTab);
            elementy.Add(htmlGenerator.CreatePageDivide());

            var table4Body = new WpfColumnsTableGenerator(htmlGenerator, new WpfReportColumnConfigTable4());
            var table4BodyTab      = table4Body.GetReport(options, document);
            elementy.Add(table4BodyTab);
            elementy.Add(htmlGenerator.CreatePageDivide());

            var table5Body = new WpfColumnsTableGenerator(htmlGenerator, new WpfReportColumnConfigTable5());
            var table5BodyTab      = table5Body.GetReport(options, document);
            elementy.Add(table5BodyTab);
            elementy.Add(htmlGenerator.CreatePageDivide());

            // Table 6 is the only table given a separate body generator, passed as the third
            // constructor argument. The other tables use the two-argument constructor.
            ColumnTable6BodyGenerator col6_body = new ColumnTable6BodyGenerator(htmlGenerator);
            var table6Body         = new WpfColumnsTableGenerator(htmlGenerator, new Table6.WpfReportColumnConfigTable6(), col6_body);
            elementy.Add(table6Body.GetReport(options, document));
            elementy.Add(htmlGenerator.CreatePageDivide());

            var table7Body         = new WpfColumnsTableGenerator(htmlGenerator, new WpfReportColumnConfigTable7());
            var table7BodyTab      = table7Body.GetReport(options, document);
            elementy.Add(table7BodyTab);
            elementy.Add(htmlGenerator.CreatePageDivide());

            var table8Body         = new WpfColumnsTableGenerator(htmlGenerator, new WpfReportColumnConfigTable8());
            var table8BodyTab      = table8Body.GetReport(options, document);
            elementy.Add(table8BodyTab);
            elementy.Add(htmlGenerator.CreatePageDivide());

            var table9Body         = new WpfColumnsTableGenerator(htmlGenerator, new WpfReportColumnConfigTable9());
            var table9BodyTab      = table9Body.GetReport(options, document);
            elementy.Add(table9BodyTab);
            elementy.Add(htmlGenerator.CreatePageDivide());

            var table10Body        = new WpfColumnsTableGenerator(htmlGenerator, new WpfReportColumnConfigTable10());
            var table10BodyTab     = table10Body.GetReport(options, document);
            elementy.Add(table10BodyTab);
            elementy.Add(htmlGenerator.CreatePageDivide());

            // Table 11's configuration is the only one constructed from the document, so it
            // receives the document both here and in GetReport.
            var table11Body         = new WpfColumnsTableGenerator(htmlGenerator, new WpfReportColumnConfigTable11(document));
            var table11BodyTab      = table11Body.GetReport(options, document);
            elementy.Add(table11BodyTab);

            // document.Header is dereferenced here, so both must be non-null. A zero or negative
            // value skips table 12 and its preceding break, which keeps the array from ending in a
            // break.
            if (document.Header.PodstawaPrawnaProcNaprawczejWPF > 0)
            {
                elementy.Add(htmlGenerator.CreatePageDivide());

                var table12Body = new WpfColumnsTableGenerator(htmlGenerator, new WpfReportColumnConfigTable12());
                elementy.Add(table12Body.GetReport(options, document));
            }

            return elementy.ToArray();
        }
        /// <summary>
        /// This property is public and settable. Replacing it between calls changes the generator
        /// used by the next GenerateTables.
        /// </summary>
        public IGeneratorCommonHelper htmlGenerator { get; set; }      
        #endregion
    }
}
