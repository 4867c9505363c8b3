/*
 * Asks the user for report settings: it picks a configuration control for the report type, primes
 * it with the budget positions, shows it in a modal dialog and returns the outcome. The control
 * choice mirrors the report types handled by ReportGeneratorSingleModeService, so a new report
 * type needs a case in both.
 */
namespace GALRIZO.BestiaPlugin.Service
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using GALRIZO.BestiaPlugin.Controls.Reports;
    using GALRIZO.BestiaPlugin.Enums;
    using GALRIZO.BestiaPlugin.Forms;
    using GALRIZO.BestiaPlugin.Model;

    public class ReportInputOptionsConfigService : IReportInputOptionsConfigService
    {
        public ReportOptionInputResponse GetReportOptions(BudgedReportSingleMode reportType, List<BudgedPosition> positions)
        {
            // Defaults are OK with no settings; the result is overwritten after the dialog closes.
            ReportOptionInputResponse resp = new ReportOptionInputResponse();
            resp.DialogResult = DialogResult.OK;
            resp.ReportSettings = null;
            resp.ReportType = reportType;
            UserControl userControl = GetReportConfigControl(reportType);

            // Only controls implementing IReportBudgedConfigurationControl receive the positions,
            // and they get them before the dialog is shown.
            var bControl = userControl as IReportBudgedConfigurationControl;
            if (bControl != null)
            {
                bControl.Setup(positions);
            }

            var frm = new FmReportConfgurationDialog(reportType, userControl);

            // Settings are read from the dialog only on OK; any other result, such as closing the
            // window, is reported as Cancel with ReportSettings left null.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                resp.DialogResult = DialogResult.OK;
                resp.ReportSettings = frm.GetControlConfiguration();
            }
            else
            {
                resp.DialogResult = DialogResult.Cancel;
            }

            return resp;
        }

        /// <summary>
        /// One new control per report type; an unlisted type gets null.
        /// </summary>
        public System.Windows.Forms.UserControl GetReportConfigControl(BudgedReportSingleMode reportType)
        {
            UserControl resp = null;
            switch (reportType)
            {
                case BudgedReportSingleMode.Income:
                    resp = new ReportIncomeConfigControl();
                    break;
                case BudgedReportSingleMode.Expense:
                    resp = new ReportExpenseConfigControl();
                    break;
                case BudgedReportSingleMode.RevenueExpenditaries:
                    resp = new ReportRevenueExpendConfigControll();
                    break;
                case BudgedReportSingleMode.AssignedTaskIncomeExpense:
                    resp = new ReportTaskAssignedConfigCongroll();
                    break;
                case BudgedReportSingleMode.AlcolohPrograme:
                    resp = new ReportAlcoholConfiguratonControl();
                    break;
                case BudgedReportSingleMode.CapitalExpenditures:
                    resp = new ReportCapitalExpendituriesConfigControll();
                    break;
                default:
                    break;
            }

            return resp;
        }
    }
}
