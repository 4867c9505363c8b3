/*
 * Pairs a task name with its general amount for capital expenditure data.
 */
namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.ExpenseCapital.Models
{
    public class CapitalExpanditureTaskData
    {
        public string TaskName {get;set;}
        public decimal GeneralValue { get; set; }
    }
}
