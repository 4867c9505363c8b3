using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    /// <summary>
    /// Plan finansowy dochodów na zadania zlecone
    /// </summary>
    public class GainingsFinancialPlanForCommissionedTasksAttachment : Attachment
    {
        /// <summary>
        /// Zwraca textową nazwę załącznika.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // This name identifies the attachment when it is looked up, so keep it identical to
            // the XmlElement name used in Attachments.
            return "PlanFinansowyDochodowNaZadaniaZlecone";
        }
    }
}
