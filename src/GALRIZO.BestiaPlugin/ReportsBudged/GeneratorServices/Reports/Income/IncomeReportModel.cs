/*
 * Carries the calculated income report from PositionCalculatorIncomeService to
 * SectionsToRowModelIncomeServiceExcel. It holds a header, a main title, one or more table
 * sections, the summaries across all task kinds, and whether the chapter column is shown.
 */
using System.Collections.Generic;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Models;
using GALRIZO.BestiaPlugin.Service.IncomeReports;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Income
{
    public class IncomeReportModel
    {
        public ReportHeaderToAct ReportHeaderToAct { get; set; }
        public string ReportMainTitle {get;set;}
        public List<DataTableSection> DataTableSections { get; set; }
        public List<IncomeSummaryArgs> IncomeSummaryArgs { get; set; }
        public bool IsShowChapterColumnVisible { get; set; }

        /// <summary>
        /// Both lists start empty so the row generator can iterate them even when nothing was
        /// added.
        /// </summary>
        public IncomeReportModel()
        {
            this.DataTableSections = new List<DataTableSection>();
            this.IncomeSummaryArgs = new List<IncomeSummaryArgs>();
        }
    }

    /// <summary>
    /// One table block per section. ShowTitle decides whether the block's spacer and title rows are
    /// emitted, and SummaryRecord is read only when section totals are rendered.
    /// </summary>
    public class DataTableSection
    {
        public string SectionTitle {get;set;}
        public bool ShowTitle { get; set; }
        public List<DivisionIncomeDataItem> CurrentsDivisionGroup { get; set; }
        public List<DivisionIncomeDataItem> AssetsDivisionGroup {get;set;}
        public SummaryModelContainer SummaryRecord {get;set;}
        public DataTableSection()
        {
            this.AssetsDivisionGroup = new List<DivisionIncomeDataItem>();
            this.CurrentsDivisionGroup = new List<DivisionIncomeDataItem>();
        }
    }
}
