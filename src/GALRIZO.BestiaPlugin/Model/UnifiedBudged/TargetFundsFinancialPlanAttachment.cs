/*
 * Attachment subclass returning a fixed element name from ToString.
 */
namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    public class TargetFundsFinancialPlanAttachment : JPBAttachment
    {
        public override string ToString()
        {
            return "PlanyFinansoweFunduszyCelowych";
        }
    }
}
