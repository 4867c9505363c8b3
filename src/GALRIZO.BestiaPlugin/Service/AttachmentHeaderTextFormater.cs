/*
 * Builds the two header lines of a budget attachment: a title with the attachment number, the
 * act's category and the act number, and a date line. A missing act number, or a date left at
 * DateTime.MinValue, is replaced by a dotted placeholder to be filled in by hand.
 */
using System;
using GALRIZO.BestiaPlugin.Model.ZipxXML;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.Service
{
    public class AttachmentHeaderTextFormater : IAttachmentHeaderTextFormater
    {
       
        public string GetFormatedAttachmentValue(ILegalActMetric metric, string nr)
        {
            var formaedValue = string.Empty;

            if (!string.IsNullOrEmpty(metric.ActNumber))
            {
                formaedValue = string.Format("Załącznik Nr {0} do {1} Nr {2}", nr, metric.ActType.GetCategory(), metric.ActNumber);
            }
            else
            {
                formaedValue = string.Format("Załącznik Nr {0} do {1} Nr ....................", nr, metric.ActType.GetCategory());
            }

            return formaedValue;

        }

        public string GetDateValue(DateTime actdate)
        {
            var formaedValue = string.Empty;

            if (actdate != DateTime.MinValue)
            {
                // MMMM writes the full month name in the current thread culture, so the output
                // language follows that culture.
                formaedValue = string.Format("z dnia {0:dd MMMM yyyy} r.",actdate);
            }
            else
            {
                formaedValue = string.Format("z dnia  z dnia....................{0} r. ", DateTime.Now.Year);
            }
            return formaedValue;
        }
    }
}
