namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    /// <summary>
    /// Plan przychodów i rozchodów jednostki samorządu terytorialnego – część finansowa zadania inwestycyjnego, zadania inwestycyjnego w trakcie realizacji roku budżetowego oraz zakupu inwestycyjnego
    /// </summary>
    public class InvestmentExpensesAttachment : Attachment
    {
        /// <summary>
        /// Zwraca textową nazwę załącznika.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // This name identifies the attachment when it is looked up, so keep it identical to
            // the XmlElement name used in Attachments.
            return "WydatkiInwestycyjne";
        }
    }
}
