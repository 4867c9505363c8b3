/*
 * Builds the header lines for an explanatory note to an act through the same interface as the
 * attachment header formatter; the nr argument is ignored. A missing act number or an unset date
 * is replaced by a dotted placeholder, and an unset date keeps only the current year.
 */
using System;
using GALRIZO.BestiaPlugin.Model.ZipxXML;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.Service
{
    public class DescriptionTextFormater : IAttachmentHeaderTextFormater
    {
        public string GetFormatedAttachmentValue(ILegalActMetric metric, string nr)
        {
            var formaedValue = string.Empty;

            if (!string.IsNullOrEmpty(metric.ActNumber))
            {
                formaedValue = string.Format("Objaśnienie do {0} Nr {1}",metric.ActType.GetCategory(), metric.ActNumber);
            }
            else
            {
                formaedValue = string.Format("Objaśnienie  {0} Nr ....................", metric.ActType.GetCategory());
            }

            return formaedValue;

        }

        public string GetDateValue(DateTime actdate)
        {
            var formaedValue = string.Empty;

            if (actdate != DateTime.MinValue)
            {
                // The date is printed as numbers, year, month and day separated by spaces, unlike
                // the month-name format of the attachment header.
                formaedValue = string.Format("z dnia {0:yyyy MM dd} r.", actdate);
            }
            else
            {
                formaedValue = string.Format("z dnia  z dnia..............{0} r. ", DateTime.Now.Year);
            }
            return formaedValue;
        }
    }
}
