/*
 * Turns a budget report request into output text by choosing a report-specific service for the
 * report type and giving it the positions passed at construction. Callers pass a report type plus
 * a configuration object whose expected type differs per report. IsLandscape is the only state
 * changed by generation: the expense report sets it, so read it after GetReport.
 */
namespace GALRIZO.BestiaPlugin.Service
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using GALRIZO.BestiaPlugin.Enums;
    using GALRIZO.BestiaPlugin.Forms;
    using GALRIZO.BestiaPlugin.Model;
    using GALRIZO.BestiaPlugin.ReportsBudged.Service.IncomeReports;
    using GALRIZO.BestiaPlugin.ReportsBudged.Service.RevenuesExpenditures;

    public class ReportGeneratorSingleModeService
    {
        private bool isLandscape;

        /// <summary>
        /// Only the expense report sets this to true, and nothing here sets it back to false, so it
        /// stays true for later calls on the same instance.
        /// </summary>
        public bool IsLandscape
        {
            get
            { return isLandscape; }
            set
            { this.isLandscape = value; }
        }

        private List<BudgedPosition> positions;
        public ReportGeneratorSingleModeService(List<BudgedPosition> positions)
        {
            this.positions = positions;
        }

        /// <summary>
        /// Each branch returns the generated XML as a string; an unrecognised report type returns
        /// an empty string.
        /// </summary>
        public string GetReport(BudgedReportSingleMode reportType, object reportConfig)
        {
            switch (reportType)
            {
                case BudgedReportSingleMode.Income:
                    return GenerateIncomeReportForOptions(reportConfig);
                case BudgedReportSingleMode.Expense:
                    return GenerateExpenseReportForOptions(reportConfig).ToString();
                case BudgedReportSingleMode.RevenueExpenditaries:
                    return GenerateRevenueAndExpenditariesReport(reportConfig);
                case BudgedReportSingleMode.AssignedTaskIncomeExpense:
                    return GenerateReportForTaskAssignedIncomeExpense(reportConfig);
                case BudgedReportSingleMode.AlcolohPrograme:
                    return GenerateAlcoholReport(reportConfig);
                case BudgedReportSingleMode.CapitalExpenditures:
                    return this.CapitallExpendituriesReport(reportConfig);
                default:
                    return string.Empty;
            }
        }

        private string GenerateAlcoholReport(object reportConfig)
        {
            // Only a null reportConfig makes this method return an empty string; any other value
            // goes to the alcohol report service with the result of the cast.
            var conf = reportConfig as IGenerateReportFormOptionsExpense;
            if (reportConfig != null)
            {
                var service = new ReportsBudged.Service.AlcoholReport.ReportServiceAlcohol(positions);
                return service.GetReportHTMLWitTitle(conf).ToString();
            }

            return string.Empty;
        }

        private string CapitallExpendituriesReport(object reportConfig)
        {
            // As with the alcohol report, only a null reportConfig yields an empty string here.
            var conf = reportConfig as IGenerateReportFormOptionsExpense;
            if (reportConfig != null)
            {
                var service = new ReportsBudged.Service.CapitalExpenditure.ReportServiceCapitalExpendituries(positions);
                return service.GetReportWithTitle(conf).ToString();
            }

            return string.Empty;

        }

        /// <summary>
        /// The configuration object is handed over uncast; the service receives the full positions
        /// list.
        /// </summary>
        private string GenerateReportForTaskAssignedIncomeExpense(object reportConfig)
        {
            var service = new AssignedTaskReport.ReportServiceTaskAssignedVariants(positions);
            return service.GetReport(reportConfig).ToString();
        }

        private string GenerateRevenueAndExpenditariesReport(object reportConfig)
        {
            var configRevenueExpendOptions = reportConfig as GALRIZO.BestiaPlugin.Forms.IGenerateReportFormOptionsRevenueAndExpenditaries;
            if (configRevenueExpendOptions != null)
            {
                var reportServiceRevenueExpenditaries = new ReportsBudged.Service.RevenuesExpenditures.ReportServiceRevenueExpenditaries(positions);
                return reportServiceRevenueExpenditaries.GetHtmlReportWithTitle(configRevenueExpendOptions).ToString();
            }

            // A configuration of the wrong type, or null, throws ArgumentException with a Polish
            // message.
            throw new System.ArgumentException(GetErrorMessageNoConfigurationForReport());
        }

        private string GetErrorMessageNoConfigurationForReport()
        {
            return "Nie przekazano opcji konfuguracji raportu pasującego do raportu";
        }

        private string GenerateIncomeReportForOptions(object reportConfig)
        {
            // Only positions whose AttachmentType is Dochody reach the income service; the raw
            // configuration object is passed on.
            var positionsIncome = positions.Where(a => a.AttachmentType == AttachmentType.Dochody).ToList();
            ReportServiceIncome service = new ReportServiceIncome(positionsIncome);

            return service.GenerateHtmlReport(reportConfig).ToString();
        }

        /// <summary>
        /// Public and returning the XElement itself, so callers can work with the XML instead of
        /// its string form; only positions of type Wydatki are used.
        /// </summary>
        public XElement GenerateExpenseReportForOptions(object reportConfig)
        {
            var positionsExpenses = this.positions.Where(a => a.AttachmentType == AttachmentType.Wydatki).ToList();
            var service = new Service.ExpenseReports.ExpenseReportService(positionsExpenses);

            IGenerateReportFormOptionsExpense conf = reportConfig as IGenerateReportFormOptionsExpense;
            if (conf != null)
            {
                // A report not formatted vertically switches the page to landscape before the
                // report is built.
                if (!conf.ReportFormatVertical)
                {
                    this.IsLandscape = true;
                }
                return service.GetReportWithDefaultTitle(conf);
            }

            // Reached for a null configuration or one that does not implement
            // IGenerateReportFormOptionsExpense.
            throw new System.ArgumentException(GetErrorMessageNoConfigurationForReport());
        }
    }
}
