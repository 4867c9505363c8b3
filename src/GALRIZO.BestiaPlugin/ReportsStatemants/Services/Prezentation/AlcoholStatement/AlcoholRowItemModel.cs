/*
 * Holds one row of the alcohol statement: its classification fields plus separate income and
 * expense value sets. The calculation service creates these rows and the table generator renders
 * them.
 */
namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.AlcoholStatement
{
    public class AlcoholRowItemModel
    {
        public bool IsIncome { get; set; }
        public string LP { get; set; }
        public string Division { get; set; }
        public string Chapter { get; set; }
        public string Paragraph { get; set; }
        public string Name { get; set; }
        public AlcoholRowValues ExpenseValues { get; set; }
        public AlcoholRowValues IncomeValues { get; set; }

        /// <summary>
        /// Both value sets are created up front, so the side a row does not use reads as zeros
        /// rather than null.
        /// </summary>
        public AlcoholRowItemModel()
        {
            IncomeValues=new AlcoholRowValues();
            ExpenseValues=new AlcoholRowValues();
        }
     }

    public class AlcoholRowValues
    {
        public decimal PlanValueP { get; set; }
        public decimal ExecutionValueW { get; set; }
        public decimal ExecutionPercent { get; set; }
}
}
