/*
 * Fills the income and expense values of a report record from a budget position, putting the value
 * on one side by attachment type and zero on the other.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.Service
{
    public class TaskReportRecordArguments : ReportRecordArguments
    {
        /// <summary>
        /// This field is never assigned, so it keeps the decimal default of 0 and supplies the
        /// value for the unused side.
        /// </summary>
        private decimal zero;

        private static bool IsAttachmentInIncome(BudgedPosition positonItem)
        {

            // Commissioned-task income plans and income attachments count as income; every other
            // type goes to ExpenseValue. For example, a position of 100 in an income attachment
            // gives income 100 and expense 0.
            return positonItem.AttachmentType == AttachmentType.PlanFinansowyDochodowNaZadaniaZlecone || positonItem.AttachmentType == AttachmentType.Dochody;

        }

        internal void SetExpenseAndIncomeValueDependendOnAttachmentType(BudgedPosition positonItem)
        {
            if (TaskReportRecordArguments.IsAttachmentInIncome(positonItem))
            {
                this.IncomeValue = XmlHelper.ValueToDoublePrecision(positonItem.Value);
                this.ExpenseValue = XmlHelper.ValueToDoublePrecision(zero);
            }
            else
            {
                this.ExpenseValue = XmlHelper.ValueToDoublePrecision(positonItem.Value);
                this.IncomeValue = XmlHelper.ValueToDoublePrecision(zero);
            }
        }
    }
}
