/*
 * Adds a GeneralValue string to the shared report record arguments; it starts as an empty string
 * rather than null.
 */
using GALRIZO.BestiaPlugin.Model;

namespace GALRIZO.BestiaPlugin.ReportsBudged.Service.CapitalExpenditure
{
    public class CapitalExpenditureRecordArgs : ReportRecordArguments
    {
        public string GeneralValue
        {
            get { return generalValue; }
            set { generalValue = value; }
        }

        string generalValue = string.Empty;

    }
}
