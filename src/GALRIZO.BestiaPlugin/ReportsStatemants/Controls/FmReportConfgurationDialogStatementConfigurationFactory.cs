/*
 * Maps a statement report mode to the Windows Forms options panel shown in the report
 * configuration dialog, and builds that dialog's header title from the mode's description. The
 * five income, expense and grant modes share one basic panel that also receives the mode. Capital
 * expenditures and the alcohol programme get their own panels built from the option collection.
 * Every other mode ends with a DefaultNoOptionControll.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.ReportsStatemants.Controls.RerportsOptions;
using GALRIZO.BestiaPlugin.ReportsStatemants.Controls.RerportsOptions.DefaultOptions;


namespace GALRIZO.BestiaPlugin.ReportsStatemants.Controls
{
	public class FmReportConfgurationDialogStatementConfigurationFactory : IFmReportConfgurationDialogStatementConfigurationFactory
	{
		public System.Windows.Forms.UserControl GetOptionControlForReportType(StatementReportSingleMode reportType, StOptionsCollection spOptionCollection)
		{
			switch (reportType)
			{
				case StatementReportSingleMode.Income:
				case StatementReportSingleMode.IncomeCommissioned:
				case StatementReportSingleMode.Expense:
				case StatementReportSingleMode.ExpenseCommissioned:
				case StatementReportSingleMode.Grants:
					return new ReporOptionBasicSingle(spOptionCollection, reportType);
				case StatementReportSingleMode.CapitalExpenditures:
					return new CapitalExpendituresReportOptions(spOptionCollection);
				case StatementReportSingleMode.ExpenseV2:
					new DefaultNoOptionControll();
					break;
				case StatementReportSingleMode.ExpenditariesAndRevenue:
					new DefaultNoOptionControll();
					break;
				case StatementReportSingleMode.AlcolohPrograme:
					return new AlcoholReportOptionControll(spOptionCollection);
				case StatementReportSingleMode.BudgedState:
					return new DefaultNoOptionControll();
			}
			return new DefaultNoOptionControll();
		}
		public string GetHeaderTitleForReportType(StatementReportSingleMode reportType)
		{
			string baseConfigTab = string.Empty;
			// The header is a fixed Polish prefix followed by the lower-cased enum description, so
			// a description "Dochody" gives "Opcje raportu dochody".
			return $"Opcje raportu {reportType.GetDescription().ToLower()}";
		}
	}
}
