/*
 * Splits one expense group total into a current part and an asset part for drawing.
 * SetupColumnValueForGroup picks the side from the column's position in VExpenseColumn, puts the
 * value on that side and zero on the other, and keeps each amount both as a decimal and as a
 * formatted string.
 */
using GALRIZO.BestiaPlugin.ReportsBudged.Service.ExpenseReports;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.Service.ExpenseReports
{
    public class ExpGroupDrawingDataArgs : IExpGroupDrawindDataArgs
    {
        public string GroupDescription { get; set; }
        public string SumOfGeneralExpense { get; set; }
        public string SumOfCurrentExpense { get; set; }
        public string SumOfAssetsExpense { get; set; }

        public decimal CurrentExpense { get; private set; }
        public decimal AssetsExpense { get; private set; }
        public decimal GeneralExpense { get; private set; }

        /// <summary>
        /// Zero is written to whichever side the group does not belong to, so every call resets
        /// both sides, string and decimal alike.
        /// </summary>
        private decimal zero1 = 0;


        /// <summary>
        /// Example: a column before GroupName15 with 1200.50 gives CurrentExpense 1200.50,
        /// AssetsExpense 0 and GeneralExpense 1200.50. GeneralExpense and SumOfGeneralExpense hold
        /// the full value whichever side is chosen.
        /// </summary>
        public void SetupColumnValueForGroup(VExpenseColumn col, decimal groupValue)
        {
            // Relies on the enum order: every value before GroupName15 (Wydatki majątkowe) counts as a current
            // expense, and it and everything after it count as an asset expense.
            if (col < VExpenseColumn.GroupName15)
            {
                SetupForCurrentPositons(groupValue);
            }
            else 
            {
                SetupForAssetPositons(groupValue);
            }

            this.GroupDescription = col.GetDescription();
            this.SumOfGeneralExpense = XmlHelper.ValueToDoublePrecision(groupValue);
            this.GeneralExpense = groupValue;
        }

        private void SetupForAssetPositons(decimal groupValue)
        {
            SumOfAssetsExpense = XmlHelper.ValueToDoublePrecision(groupValue);
            AssetsExpense = groupValue;

            SumOfCurrentExpense = XmlHelper.ValueToDoublePrecision(zero1);
            CurrentExpense = zero1;
        }

        private void SetupForCurrentPositons(decimal groupValue)
        {
            SumOfCurrentExpense = XmlHelper.ValueToDoublePrecision(groupValue);
            CurrentExpense = groupValue;

            SumOfAssetsExpense = XmlHelper.ValueToDoublePrecision(zero1);
            AssetsExpense = zero1;
        }
    }
}
