/*
 * Builds a report title from a package's organization unit and period.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.BudgedStateGeneral;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Visualization
{
    public class MetricStatementTitleFormatService
    {
        public string FormatTitle(IStatementPackageMetric statementPackage)
        {
            string date = GetDate(statementPackage.Period);
            string unitData = GetUnitData(statementPackage.OrganizationUnit);
            // For example, unit type "G", name N and a period description D for year Y give "z
            // wykonania budżetu Gminy N za D Y r.".
            return string.Format("z wykonania budżetu {0} za {1}", unitData, date);
        }

        private string GetUnitData(OrganizationUnit organizationUnit)
        {
            string nameType = GetOrganizationGenitiveForm(organizationUnit.Type);
            return string.Format("{0} {1}", nameType, organizationUnit.Name);
        }

        /// <summary>
        /// Only "G" has a genitive form. Any other type returns a single space, so the unit name
        /// appears in the title after extra spaces.
        /// </summary>
        private string GetOrganizationGenitiveForm(string type)
        {
            if (type == "G")
            {
                return "Gminy";
            }

            return " ";
        }

        private string GetDate(Period period)
        {
            PeriodPluralization pluralization = new PeriodPluralization();
            string periodName = pluralization.GetPeriodDescription(period);
            return string.Format("{0} {1} r.", periodName, period.Year);
        }
    }
}
