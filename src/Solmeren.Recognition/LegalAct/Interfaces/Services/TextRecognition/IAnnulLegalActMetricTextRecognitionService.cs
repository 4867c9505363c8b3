/*
 * Declares a contract for finding elements in the metric text of judgments, annulment resolutions
 * and supervisory decisions. Each method takes the metric string and a start index.
 */
using Solmeren.Recognition.Shared.Models;
using System.Collections.Generic;

namespace Solmeren.Recognition.LegalAct.Interfaces.Services.TextRecognition
{
    public interface IAnnulLegalActMetricTextRecognitionService
    {
        /// <summary>
        /// All three methods share one signature: metric text plus startIndex in, and a list of
        /// ElementRecognitionModel out.
        /// </summary>
        List<ElementRecognitionModel> FindElementsInJudgmentMetric(string metricValue, int startIndex);

        List<ElementRecognitionModel> FindElementsInAnnulResolutionMetric(string metricValue, int startIndex);

        List<ElementRecognitionModel> FindElementsInSupervisoryDecisionMetric(string metricValue, int startIndex);

    }
}
