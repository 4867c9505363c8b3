/*
 * Turns a planning document and report options into a list of table parts, with forecast parts
 * first and then the project table. In rows layout the forecast comes from a split-table service,
 * and the Magic client merges those parts into one div. In columns layout the forecast comes from
 * the 2020 generator for budget years from 2020 on, and from the older merge generator before
 * that. Forecast parts are labelled and numbered from 1, while the project's sub-tables are joined
 * into one landscape part 1 using the project page size.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment2ProjectWPF;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020.ColumnsReport;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020.RowsReport;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport.Indexes;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service; 

using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Services
{
    public class WpfReportToHtmlTablesService : IWpfReportToHtmlTablesService
    {
        /// <summary>
        /// One helper instance is shared by every generator this service creates.
        /// </summary>
        private HtmlGeneratorCommonHelper htmlGenerator;
        public WpfReportToHtmlTablesService()
        {
            htmlGenerator = new HtmlGeneratorCommonHelper();
        }

        public List<TableContentOutput> GetHtmlReport(PlaningDocumentModel documentModel,WpfReportOptions userOptions)
        {
            List<TableContentOutput> response = new List<TableContentOutput>();
            // The add order fixes the list order: forecast parts first, then the project.
            if (userOptions.WpfForecast.ShowInRaport)
            {
                response.AddRange(GetWpfForecastReport(documentModel, userOptions));
            }
            if (userOptions.ProjectWpf.ShowInRaport)
            {
                response.Add(GetProjectWpf(documentModel, userOptions));
            }
            return response;
        }
        private List<TableContentOutput> GetWpfForecastReport(PlaningDocumentModel document, WpfReportOptions options)
        {
            List<TableContentOutput> tablesList = new List<TableContentOutput>();

            if (options.WpfForecast.ShowReportInRows)
            {
                var reportGeneratorLeg = new Attachment1Forecast.RowsReport.SplitTableForecastWpfService(htmlGenerator);
                List<TableContentOutput> subReportsResult = reportGeneratorLeg.GenerateWpfForecastForLegislatorOrMagic(options, document);
                // For Magic, tableResult is reassigned to each part in turn, so the merged output
                // keeps the last part's other properties and only XmlTable is replaced by the
                // combined div. With no parts, an empty output holding an empty div is added.
                if (options.ClientApplication == Models.Options.ClientApplication.Magic)
                {
                    TableContentOutput tableResult = new TableContentOutput();
                    XElement divContent = new XElement("div");
                    foreach (var item in subReportsResult)
                    {
                        tableResult = item;
                        divContent.Add(item.XmlTable);
                        // A new-line element after each table separates consecutive tables inside
                        // the div.
                        divContent.Add(htmlGenerator.CreateNewLineElement());
                    }
                    tableResult.XmlTable = divContent;
                    tablesList.Add(tableResult);
                }
                else
                {
                    // Other clients get every part as a separate output.
                    tablesList.AddRange(subReportsResult);
                }

            }
            else
            {
                // Columns layout always yields a single landscape output.
                TableContentOutput response = new TableContentOutput();
                response.IsLandscape = true;
                XElement divContent = new XElement("div");

                // Budget year 2020 or later, for example 2023, uses the 2020 columns generator,
                // while 2019 uses the older merged generator.
                if (document.BudgedYear >= 2020)
                {
                   
                    var tableGenerator = new Attachment1Forecast.Report2020.ColumnsReport.ColumnsReportGenerator();
                    var velvenexTable = tableGenerator.GetColumnsReport(htmlGenerator, document, options, false);
                    divContent.Add(velvenexTable);
                    

                }
                else
                {
                    var wpfGenerator = new Attachment1Forecast.ColumnsReport.WpfForecastColumnRaportMarge(htmlGenerator);
                    var customTables = wpfGenerator.GenerateTables(options, document);

                    foreach (XElement table in customTables)
                    {
                        divContent.Add(table);
                        divContent.Add(htmlGenerator.CreateNewLineElement());
                    }
                }
                response.XmlTable = divContent;
                tablesList.Add(response);
            }
         
            // Three row parts are numbered 1, 2 and 3, while Magic or columns layout gives a
            // single part 1. Part 1 marks where a new attachment header is placed.
            int attachmentPart = 1;
            foreach (var item in tablesList)
            {
                item.RaportCodeName = WPFRaportCodeName.WpfForecast.ToString();
                item.AttachmentPartNumber = attachmentPart++;
            }
            return tablesList;
        }

        private TableContentOutput GetProjectWpf(PlaningDocumentModel documentModel, WpfReportOptions userOptions)
        {
            TableContentOutput result = new TableContentOutput();
            // The project table is labelled with the project code name and is always part 1.
            result.RaportCodeName = WPFRaportCodeName.WpfProject.ToString();
            result.AttachmentPartNumber = 1;
            result.IsLandscape = true;
            // The split service returns the project table in parts, and they are joined below into
            // a single output.
            var reportGenerator = new SplitTableProjectWpfService(htmlGenerator);
            List<TableContentOutput> subTables = reportGenerator.GenerateTables(userOptions, documentModel);
            var divContainer = new XElement("div");
            foreach (var tables in subTables)
            {
                divContainer.Add(tables.XmlTable);
                divContainer.Add(htmlGenerator.CreateNewLineElement());
            }
            result.IsLandscape = true;
            result.PageSize = userOptions.ProjectWpf.PageSize;
            result.XmlTable = divContainer;
            return result;
        }
    }
    public class WpfHTMLResponseModel
    {
        public List<TableContentOutput> tables = new List<TableContentOutput>();
        public bool IsLandscape { get; set; }

        public XElement HTML { get; set; }
        public XElement[] FootnotesContent { get; set; }
        public XElement FootnoteContentText { get; set; }
    }
    /// <summary>
    /// Carries one generated table part. AttachmentPartNumber 1 marks the start of an attachment,
    /// XmlTable holds the content, and PageSize and IsLandscape guide how it is inserted.
    /// </summary>
    public class TableContentOutput
    {
        
        public string RaportCodeName { get; set; }
        public int AttachmentPartNumber { get; set; }
        public XElement XmlTable { get; set; }
        public List<ModelIndex> ModelIndexes;
        public XElement[] FootnotesContent { get; set; }
        public LegislatorPageSize PageSize { get; set; }
        public bool IsLandscape { get; set; }
        public XElement FootnotesContentText { get; set; }
    }

}
