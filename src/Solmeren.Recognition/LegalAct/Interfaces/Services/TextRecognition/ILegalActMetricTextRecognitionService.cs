/*
 * Declares a contract for finding elements in metric text. Beside the general methods, it has
 * separate ones for other acts, laws and announcements. Each finder takes the metric string and a
 * start index and returns a list.
 */
using Solmeren.Recognition.Shared.Models;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Solmeren.Recognition.LegalAct.Interfaces.Services.TextRecognition
{
    public interface ILegalActMetricTextRecognitionService
    {
        List<ElementRecognitionModel> FindElementsInMetric(string metricValue, int startIndex);

        List<ElementRecognitionModel> FindElementsInOtherActMetric(string metricValue, int startIndex);

        List<ElementRecognitionModel> FindElementsInLawMetric(string metricValue, int startIndex);

        List<ElementRecognitionModel> FindElementsInAnnouncementMetric(string metricValue, int startIndex);

        List<ElementRecognitionModel> FindElements(string metricValue, int startIndex);

        /// <summary>
        /// Returns nothing and works on a regex Match the caller already obtained. Its output comes
        /// back only through the results list, which the caller must supply.
        /// </summary>
        void SetMetricElementsFromMatch(int startIndex, List<ElementRecognitionModel> results, Match match);
    }
}
