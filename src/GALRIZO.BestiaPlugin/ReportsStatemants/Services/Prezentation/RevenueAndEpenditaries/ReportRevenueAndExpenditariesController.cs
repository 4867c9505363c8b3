/*
 * Report generators for revenue and expenditure sources. The base controller builds one table with
 * both the revenue and the expenditure sections. The two subclasses override the title and
 * GetModelForReport so that each shows only expenditures or only revenues. Every output path goes
 * through GetPositions, which picks a calculator from the package period, filters all positions,
 * and lets the virtual GetModelForReport shape the rows. The titled HTML call wraps the table with
 * GetReportTitle, while the wizard and XML calls return the bare table, XML using
 * XmlGeneratorCommonHelper.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.DataFilters;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.RevenueAndEpenditaries.HTML;
using GALRIZO.BestiaPlugin.Service;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.RevenueAndEpenditaries
{
    public class ExpenditariesVELVENEXController : ReportRevenueAndExpenditariesController
    {
        public override string GetReportTitle()
        {
            return "Raport wydatków";
        }

        public override List<RevExoReportModel> GetModelForReport(IRevenueExpCalculationService callculatorService, List<StatementPosition> filteredPositions)
        {
            return callculatorService.GetExpenditariesModel(filteredPositions);
        }
    }
    public class RevenueVELVENEXController : ReportRevenueAndExpenditariesController
    {
        public override string GetReportTitle()
        {
            return "Raport dochodów";
        }
        public override List<RevExoReportModel> GetModelForReport(IRevenueExpCalculationService callculatorService, List<StatementPosition> filteredPositions)
        {
            return callculatorService.GetRevenueModel(filteredPositions);
        }
    }
    /// <summary>
    /// Subclasses override the title and the row selection. The filter and the calculator factory
    /// are created in the constructor and cannot be supplied from outside.
    /// </summary>
    public class ReportRevenueAndExpenditariesController : IStatementHtmlGenerator
    {
        string reportTitle = "Źródła przychodów i rozchodów";
        public virtual string GetReportTitle()
        {
            return this.reportTitle;
        }

        IReportDatasourceFilter positionFilter;
        ICaluculatroServiceFactoryRevAndExpend reportCalulatorFactory;

        public ReportRevenueAndExpenditariesController()
        {
            positionFilter = new ExpenditariesAndRevenueFilterService();
            reportCalulatorFactory = new CaluculatroServiceFactoryRevAndExpend();
        }
        /// <summary>
        /// Builds the HTML table without a title. Both the wizard call and the titled call go
        /// through it.
        /// </summary>
        private XElement GetHtmlReport(StatementPackage package, IStatementConfiguration configuration)
        {
            List<RevExoReportModel> finalModels = GetPositions(package);

            StatementRevenueAdnEpenditariesHTMLTableGenerator htmlGenerator = new StatementRevenueAdnEpenditariesHTMLTableGenerator(new HtmlGeneratorCommonHelper(), configuration);
            return htmlGenerator.GetTableContent(finalModels);
        }
        protected List<RevExoReportModel> GetPositions(StatementPackage package)
        {
            // The calculator is chosen per package, so packages from different periods handled by
            // one instance each get the row layout for their year.
            IRevenueExpCalculationService callculatorService = reportCalulatorFactory.GetCalulatorService(package.Period);
            // All positions of the package are filtered before any row is summed, so rows only
            // include positions the filter keeps.
            List<StatementPosition> filteredPositions = positionFilter.GetPositons(package.GetAllPositions(), null);
            List<RevExoReportModel> finalModels = GetModelForReport(callculatorService, filteredPositions);
            return finalModels;
        }

        /// <summary>
        /// Returns the revenue rows followed by the expenditure rows. The two subclasses override
        /// it to return one section.
        /// </summary>
        public virtual List<RevExoReportModel> GetModelForReport(IRevenueExpCalculationService callculatorService, List<StatementPosition> filteredPositions)
        {
            return callculatorService.GetReportModels(filteredPositions);
        }

        public XElement GetHtmlReportDefaultTitle(StatementPackage package, IStatementConfiguration configuration)
        {
            XElement report = GetHtmlReport(package, configuration);
            return HtmlGeneratorCommonHelper.WrapTableReportInContainerWithReportTitle(report, GetReportTitle());
        }

        public object GetHtmlWizardReport(StatementPackage package, IStatementConfiguration configuration)
        {
            return GetHtmlReport(package, configuration);
        }

        public bool IsLandscape { get; set; }

        /// <summary>
        /// Uses the same data path as HTML, but renders through XmlGeneratorCommonHelper and adds
        /// no title.
        /// </summary>
        public XElement GetXMLReport(StatementPackage package, IStatementConfiguration configuration)
        {
            List<RevExoReportModel> finalModels = GetPositions(package);
            StatementRevenueAdnEpenditariesHTMLTableGenerator xmlGenerator = new StatementRevenueAdnEpenditariesHTMLTableGenerator(new XmlGeneratorCommonHelper(), configuration) { };

            return xmlGenerator.GetTableContent(finalModels);
        }
    }

    /// <summary>
    /// One report row: an Lp label such as "I." or "1.", a display name, the summed plan P and
    /// execution W, the execution percentage, and the D-symbol the sums come from.
    /// </summary>
    public class RevExoReportModel
    {
        public string Lp { get; set; }
        public string RowName { get; set; }
        public decimal PlanValueP { get; set; }
        public decimal ExecutionValueW { get; set; }
        public decimal ExecutionPercent { get; set; }
        /// <summary>
        /// bestia 2014  starting symbol change
        /// </summary>
        public string Symbol { get; set; }
    }
   
}
