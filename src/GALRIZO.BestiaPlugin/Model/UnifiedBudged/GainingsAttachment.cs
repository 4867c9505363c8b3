namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    /// <summary>
    /// Forma zapisu załącznika ujednolicony dochód
    /// </summary>
    public class GainingsAttachment : Attachment
    {
        /// <summary>
        /// Zwraca textową nazwę załącznika.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // This name identifies the attachment when it is looked up, so keep it in step with
            // the element name.
            return "Dochody";
        }
    }
}
