namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    /// <summary>
    /// Forma zapisu załącznika wydatków unijnych
    /// </summary>
    public class EUExpenses : AttachmentWithDivision
    {
        /// <summary>
        /// Zwraca textową nazwę załącznika.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // This name identifies the attachment when it is looked up, so keep it in step with
            // the element name in Attachments.
            return "WydatkiUnijne";
        }
    }
}
