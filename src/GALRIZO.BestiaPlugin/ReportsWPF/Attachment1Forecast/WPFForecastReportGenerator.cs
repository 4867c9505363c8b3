/*
 * Builds the forecast attachment as one XElement page inside a landscape container titled
 * "Wieloletnia Prognoza Finansowa". ShowReportInRows decides between a rows layout and a columns
 * layout. Within each layout, WpfReportType picks the Since2020 generator, the Since2020Covid
 * generator, or for any other type the split-table rows service or the merged columns generator
 * with index sections. WpfVELVENEXRowsResponseModel carries the split tables and footnotes from
 * the rows service, and WpfReportSource picks positions by symbol.
 */
using GALRIZO.BestiaPlugin.Enums.EnumerationsXML;
using GALRIZO.BestiaPlugin.Model.ZipxXML;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020.ColumnsReport;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020.RowsReport;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020Covid.ColumnsReport;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020Covid.RowsReport;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.ReportsWPF.Services;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast
{
    public class WPFForecastReportGenerator
    {
        private IGeneratorCommonHelper htmlGenerator;
        /// <summary>
        /// Both dependencies are kept for every call. attachmentGenerator is also a public
        /// property, so a caller can replace it later.
        /// </summary>
        public WPFForecastReportGenerator(IGeneratorCommonHelper htmlGenerator, WPFAttachmentContainerGenerator AttachmentGenerator)
        {
            this.htmlGenerator = htmlGenerator;
            this.attachmentGenerator = AttachmentGenerator;
        }
        public XElement GenerateWpfForecastAttachment(WpfReportOptions options, PlaningDocumentModel document, ILegalActMetric metric, string attachmentNr)
        {
            if (options.WpfForecast.ShowReportInRows)
            {
                // Only the rows layout takes its paper size from the options; the columns layout
                // always uses A4.
                var paper = options.WpfForecast.PageSize.GetDrawingPaperKind();
                XElement attachmentpage = attachmentGenerator
                .GetAttachmentXML(metric, attachmentNr, "Wieloletnia Prognoza Finansowa", OrientationValues.Landscape, paper, 1);
                if (document.WpfReportType == WpfReportType.Since2020)
                {//8.5.2021
                    // This path builds its rows with a new XmlGeneratorCommonHelper instead of the
                    // injected htmlGenerator. The columns path uses the injected one.
                    var gen = new Report2020.RowsReport.RowsReportGenerator();
                    attachmentpage.Add(gen.GetRowsReport(new XmlGeneratorCommonHelper(), document, options, false));

                }
                else if (document.WpfReportType == WpfReportType.Since2020Covid)
                {
                    var gen = new Report2020Covid.RowsReport.RowsReportGenerator();
                    attachmentpage.Add(gen.GetRowsReport(new XmlGeneratorCommonHelper(), document, options, false));
                }
                else
                {

                    var genSplitTable = new RowsReport.SplitTableForecastWpfService(htmlGenerator);

                    // Each split table is followed by a new-line element.
                    var resVelvenex = genSplitTable.GenerateSplitedTablesVELVENEX(options, document);
                    XElement[] footnotestemp = null;
                    foreach (var spOne in resVelvenex.tables)
                    {

                        attachmentpage.Add(spOne.XmlTable);
                        // Overwritten on each pass, so only the last table's FootnotesContent is
                        // added after the loop. It is skipped when there are no tables or that
                        // value is null.
                        footnotestemp = spOne.FootnotesContent;
                        attachmentpage.Add(htmlGenerator.CreateNewLineElement());
                    } //generate footnotes

                    if (footnotestemp != null)
                        attachmentpage.Add(footnotestemp);
                    // FotnotesXML goes after the per-table footnote content.
                    attachmentpage.Add(resVelvenex.FotnotesXML);
                }
                return attachmentpage;
            }
            else
            {
                XElement attachmentpage = attachmentGenerator.
                GetAttachmentXML(metric, attachmentNr, "Wieloletnia Prognoza Finansowa", OrientationValues.Landscape, PaperKind.A4, 1);
                if (document.WpfReportType == WpfReportType.Since2020)
                {//8.5.2021
                    var s = new Report2020.ColumnsReport.ColumnsReportGenerator();
                    attachmentpage.Add(s.GetColumnsReport(htmlGenerator, document, options, false));

                }
                else if (document.WpfReportType == WpfReportType.Since2020Covid)
                {
                    var s = new Report2020Covid.ColumnsReport.ColumnsReportGenerator();
                    attachmentpage.Add(s.GetColumnsReport(htmlGenerator, document, options, false));
                }
                else
                {
                    // The other types get the merged tables and then the non-numerical indexes as
                    // a paragraph.
                    var generation = new ColumnsReport.WpfForecastColumnRaportMarge(htmlGenerator);
                    var tables = generation.GenerateTables(options, document);
                    attachmentpage.Add(tables);
                    var rep = new RowsReport.Attachment1IndexesService(htmlGenerator);
                    attachmentpage.Add(rep.GetNotNumericalIndexeAsParagaph());
                    // The index section depends on the type of the helper: an
                    // XmlGeneratorCommonHelper gets the VELVENEX index element, and any other
                    // helper gets the HTML index elements.
                    if (htmlGenerator is XmlGeneratorCommonHelper)
                    {
                        var writingSection = rep.GetVELVENEXIndexXElement(true);
                        attachmentpage.Add(writingSection);
                    }
                    else
                    {
                        var htmlIndexes = rep.GetHTMLIndexElements(true);
                        attachmentpage.Add(htmlIndexes);
                    }
                }
                return attachmentpage;
            }
        }
        public WPFAttachmentContainerGenerator attachmentGenerator { get; set; }
    }


    /// <summary>
    /// Result of GenerateSplitedTablesVELVENEX. The loop above reads tables, FootnotesContent and
    /// FotnotesXML.
    /// </summary>
    public class WpfVELVENEXRowsResponseModel
    {
        /// <summary>
        /// Created empty, so iterating it never meets a null list.
        /// </summary>
        public List<TableContentOutput> tables = new List<TableContentOutput>();
        public XElement FotnotesXML { get; set; }
        public XElement ReportTitle { get; set; }
        public XElement[] FootnotesContent { get; set; }
    }
    class WpfReportSource
    {
        /// <summary>
        /// Returns positions in the order of filter, taking the first source entry with each symbol
        /// and skipping symbols with no match. A repeated symbol is added again: for example,
        /// filter "1", "3", "1" against a source holding "1" and "2" gives position "1" twice.
        /// </summary>
        public List<PositionWPF> GetPositions(List<PositionWPF> source, List<string> filter)
        {
            var nameParser = new List<PositionWPF>();
            foreach (var position in filter)
            {
                var posSource = source.FirstOrDefault(s => s.Symbol == position);
                if (posSource != null)
                    nameParser.Add(posSource);
            }
            return nameParser;
        }

    }
}
