/*
 * Turns metric form arguments into a MetricCreatorFormResponse.
 */
using GALRIZO.BestiaPlugin.Forms;

namespace GALRIZO.BestiaPlugin.Service
{
    public interface IMetricCreatorFormDataService
    {
        MetricCreatorFormResponse GetMetricData(MetricFormsDataArg formsArgs);
    }
}
