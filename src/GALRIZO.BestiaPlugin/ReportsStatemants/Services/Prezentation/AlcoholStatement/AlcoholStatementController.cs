/*
 * Builds the alcohol statement for a package as HTML or as XML. Positions from the package first
 * pass through AlcoholFilterService. CalculationAlcoholStatementService then splits them into
 * income and expense rows and totals. AlcoholTableGenerator turns that model into a table, using
 * whichever common helper the calling path has placed in the htmlGenerator field. The two HTML
 * paths differ only in whether the table is wrapped in a container with the fixed report title.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Controls.RerportsOptions;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.AlcoholStatement
{
    using Model;
    using Services.DataFilters;
    using System.Xml.Linq;
    using GALRIZO.BestiaPlugin.Service;
    using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.AlcoholStatement.Html;
    using GALRIZO.BestiaPlugin.ReportsStatemants.Services.DataFilters.Alcohol;


    public class AlcoholStatementController : IStatementHtmlGenerator
    {
        /// <summary>
        /// Reassigned on each report call: the HTML path sets an HtmlGeneratorCommonHelper and the
        /// XML path an XmlGeneratorCommonHelper.
        /// </summary>
        private IGeneratorCommonHelper htmlGenerator;
        private IReportDatasourceFilter positionFilterAttachments;
        private CalculationAlcoholStatementService calculationService;
        public IAlcoholStatementReportOptions alcoholReportoptions { get; set; }
        public bool IsLandscape { get; set; }

        /// <summary>
        /// The alcohol options are read from the collection once, and IsLandscape is copied as a
        /// value, so later changes to the options object do not reach it.
        /// </summary>
        public AlcoholStatementController(StOptionsCollection optionCollections)
        {
            alcoholReportoptions = optionCollections.AlcoholStatementReportOptions;
            IsLandscape = alcoholReportoptions.IsLandscape;
            positionFilterAttachments = new AlcoholFilterService();
            calculationService = new CalculationAlcoholStatementService(new AlcoholIncomeFilter(), new AlcoholExpenseFilter());
        }

        public XElement GetHtmlReportDefaultTitle(StatementPackage package, IStatementConfiguration configuration)
        {
            XElement htmlTableReport = HtmlGeneratorCommonHelper.WrapTableReportInContainerWithReportTitle(GetHtmlRepotWithoutTitle(package, configuration), "Przeciwdziałanie alkoholizmowi");
            return htmlTableReport;
        }

        private XElement GetHtmlRepotWithoutTitle(StatementPackage package, IStatementConfiguration configuration)
        {
            StatementAlcoholReportModel modelsReport = GetModelForReport(package);
            htmlGenerator = new HtmlGeneratorCommonHelper();


            AlcoholTableGenerator generator = new AlcoholTableGenerator(configuration, alcoholReportoptions, htmlGenerator);
            return generator.GetTable(modelsReport);
        }

        /// <summary>
        /// Runs the shared pipeline: all package positions, then the alcohol pre-filter, then the
        /// calculation into rows and a summary.
        /// </summary>
        private StatementAlcoholReportModel GetModelForReport(StatementPackage package)
        {
            var rawPositions = package.GetAllPositions();
            var filteredPositions = positionFilterAttachments.GetPositons(rawPositions);
            var modelReport = calculationService.GetReportModels(filteredPositions);
            return modelReport;
        }

        public object GetHtmlWizardReport(StatementPackage package, IStatementConfiguration configuration)
        {
            return GetHtmlRepotWithoutTitle(package, configuration);
        }



        /// <summary>
        /// Uses the same model and the same table generator as the HTML path with only the helper
        /// swapped, so both outputs share one table layout.
        /// </summary>
        public XElement GetXMLReport(StatementPackage package, IStatementConfiguration configuration)
        {
            StatementAlcoholReportModel modelsReport = GetModelForReport(package);
            htmlGenerator = new XmlGeneratorCommonHelper();


            AlcoholTableGenerator generator = new AlcoholTableGenerator(configuration, alcoholReportoptions, htmlGenerator);
            return generator.GetTable(modelsReport);
        }
    }
}
