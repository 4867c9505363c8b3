/*
 * Supplies the three header texts for the general-state report. Only the title depends on the
 * package: it combines the pluralized period text with the period's year. The organization name
 * and receipt date lines are fixed dotted placeholders for filling in by hand.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.BudgedStateGeneral
{
	public class GeneralStateReportHeaderTextFormater : IGeneralStateReportHeaderTextFormater
	{
		private IPeriodPluralization periodPluralization;
		private StatementPackage packagedata;
		public GeneralStateReportHeaderTextFormater(StatementPackage package)
		{
			this.packagedata = package;
			periodPluralization = new PeriodPluralization();
		}

		public string GetTitle
		{
			get
			{
				// Read on every access, not cached, so it reflects the package's current period.
				// Example: a period of type Kwartal with value 2 gives "drugi kwartał", followed
				// by that period's year in the title.
				string periodText = periodPluralization.GetPeriodDescription(packagedata.Period);
				return string.Format("Ocena informacji o przebiegu wykonania budżetu j.s.t. za {0} {1} r", periodText, packagedata.Period.Year);
			}
		}

		public string GetOrganizationName
		{
			get { return "Nazwa j.s.t.: .................................................................";	}
		}

		public string GetDate
		{
			get { return "Data wpływu sprawozdania: ..............................";	}
		}
	}
}
