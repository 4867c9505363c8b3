/*
 * Turns a planning document into one or more landscape tables, one per split computed by
 * WpfSplitTableService, and attaches footnote content to each. One row generator, chosen from the
 * document header, is reused for every split, so its IndexManager accumulates indexes across
 * tables. Footnotes read after a given table therefore reflect everything generated up to that
 * point. The header must pass ReportRowsVersionFactory, or the factory throws before any table is
 * built.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport.Indexes;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport.SplitTable;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.ReportsWPF.Models.Options;
using GALRIZO.BestiaPlugin.ReportsWPF.Services;
using GALRIZO.BestiaPlugin.Service;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport
{
    public class SplitTableForecastWpfService
    {
        readonly IGeneratorCommonHelper htmlGenerator;
        readonly IWpfSplitTableService splitService;

        public SplitTableForecastWpfService(IGeneratorCommonHelper htmlGenerator)
        {
            this.htmlGenerator = htmlGenerator;
            // The split service is created here rather than injected, so this class always uses
            // WpfSplitTableService.
            this.splitService = new WpfSplitTableService();
        }

        /// <summary>
        /// Builds the output for VELVENEX. Each table carries the paragraph-style footnotes read
        /// right after that table is generated. The model-level footnotes, footnote XML and title
        /// index are read once after all tables, so they cover every split.
        /// </summary>
        public WpfVELVENEXRowsResponseModel GenerateSplitedTablesVELVENEX(WpfReportOptions options, PlaningDocumentModel document)
        {
            var model = new WpfVELVENEXRowsResponseModel
            {
                tables = new List<TableContentOutput>()
            };

            // The client application is passed along so the split service can decide which splits
            // get linked footnote markers.
            var splitModels = this.splitService.CalculateSplitOptions(options.WpfForecast, options.ClientApplication);

            // This can throw for an unsupported header before the list is populated.
            var rowsReportService = ReportRowsVersionFactory.GetReportGeneratorByVersion(document.Header,htmlGenerator);

            foreach (WpfForecastSplitTableModel entry in splitModels)
            {
                var tableBodyFinal = rowsReportService.GenerateTable(options, document, entry);
                
                var tablebodySplit = new TableContentOutput
                {
                    XmlTable = tableBodyFinal,
                    IsLandscape = true,
                    FootnotesContent = rowsReportService.IndexManager.GetNotNumericalIndexeAsParagaph()
                };

                model.tables.Add(tablebodySplit);
            }

            model.FootnotesContent = rowsReportService.IndexManager.GetNotNumericalIndexeAsParagaph();
            model.FotnotesXML = rowsReportService.IndexManager.GetVELVENEXIndexXElement();
            // The title is only an index element for number 1, with no id argument.
            model.ReportTitle = htmlGenerator.CreateIndex(1);
            return model;
        }

        /// <summary>
        /// Builds one output part per split for Legislator or Magic. The title with index 1 is
        /// placed above the first table only. Each part is numbered from 1 in AttachmentPartNumber
        /// and is set to landscape A3.
        /// </summary>
        public List<TableContentOutput> GenerateWpfForecastForLegislatorOrMagic(WpfReportOptions options, PlaningDocumentModel document)
        {
            const int FIRST_PAGE_FOR_TITLE = 1;

            var array = new List<TableContentOutput>();
            var rowsReportService = ReportRowsVersionFactory.GetReportGeneratorByVersion(document.Header,htmlGenerator);

            // The title is built once, before the loop, so its index is taken before any table
            // adds indexes. It is used only when the first part is built.
            var t1 = RepotTitleTextWithIndex(rowsReportService);

            var splitModels = this.splitService.CalculateSplitOptions(options.WpfForecast, options.ClientApplication);

            var i = 1;

            var countOfSplit = splitModels.Count;

            foreach (WpfForecastSplitTableModel entry in splitModels)
            {
                var sd = new XElement("div");
                var tableBodyFinal = rowsReportService.GenerateTable(options, document, entry);
                var lastPageParams = new TableContentOutput
                {
                    FootnotesContent = rowsReportService.IndexManager.GetHTMLIndexElements(),
                    ModelIndexes = rowsReportService.IndexManager.GetAllIndexes(),
                    RaportCodeName = WPFRaportCodeName.WpfForecast.ToString(),
                    AttachmentPartNumber = i,
                    IsLandscape = true,
                    PageSize = LegislatorPageSize.A3
                };

                // On part 1, the table is nested inside the title div so the title and the first
                // table stay together in one part.
                if (i == FIRST_PAGE_FOR_TITLE)
                {
                    t1.Add(tableBodyFinal);
                    sd.Add(t1);
                }
                else
                {
                    sd.Add(tableBodyFinal);
                }

                sd.Add(htmlGenerator.CreateNewLineElement());
                // Magic gets the non-numeric footnote paragraph under every table. Legislator gets
                // it only under the last part; with 3 splits, only part 3 gets it. Any other
                // client application gets none.
                if (options.ClientApplication == ClientApplication.Magic)
                {
                    sd.Add(rowsReportService.IndexManager.GetNotNumericalIndexeAsParagaph());
                }
                else if (options.ClientApplication == ClientApplication.Legislator)
                {
                    if (i == countOfSplit)
                        sd.Add(rowsReportService.IndexManager.GetNotNumericalIndexeAsParagaph());
                }

                lastPageParams.XmlTable = sd;
                i++;
                array.Add(lastPageParams);
            }

            return array;
        }

        /// <summary>
        /// Builds a centered bold report title followed by a linked index that uses index 1's
        /// number and id, then a new line. It is wrapped in a div so a table can be appended after
        /// it.
        /// </summary>
        private XElement RepotTitleTextWithIndex(ReportRowsGeneratorBase rowsReportService)
        {
            var indexForTitle = rowsReportService.IndexManager.GetIndex(1);
            var divRepotTitle = new XElement("div");
            var rt = new XElement("b", "Wieloletnia prognoza finansowa jednostki samorządu terytorialnego");
            var ra = new XAttribute("text-align", "center");
            rt.Add(ra);
            rt.Add(htmlGenerator.CreateIndex(indexForTitle.Number, indexForTitle.Id));
            var rstc = new XElement("div", rt);
            divRepotTitle.Add(rstc);
            divRepotTitle.Add(htmlGenerator.CreateNewLineElement());
            return divRepotTitle;
        }
    }
}
