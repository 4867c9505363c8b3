/*
 * Opens the budget report metadata dialog modally and packs its outcome into a response object
 * that holds a cancel flag and the entered act metric.
 */
using System.Windows.Forms;
using GALRIZO.BestiaPlugin.Forms;

namespace GALRIZO.BestiaPlugin.Service
{
    public class MetricCreatorFormResponse
    {
        public bool IsCanceledAction { get; set; }
        public Model.ZipxXML.ILegalActMetric LegalActMetric { get; set; }
    }
    public class MetricCreatorFormDataServiceImp : IMetricCreatorFormDataService
    {
        public MetricCreatorFormResponse GetMetricData(MetricFormsDataArg formsArgs)
        {
            // The response starts out cancelled, so any result other than OK, such as closing the
            // window, leaves IsCanceledAction true and LegalActMetric null.
            var plugResponse = new MetricCreatorFormResponse() { IsCanceledAction = true };

            using (var frm = new BudgedReportMetadataFormDialog(formsArgs))
            {
                var result = frm.ShowDialog();

                if (result == DialogResult.OK)
                {
                    plugResponse.IsCanceledAction = false;
                    // The metric is read before the using block disposes the form.
                    plugResponse.LegalActMetric = frm.LegalActMetric;
                }
            }
            return plugResponse;
        }
    }
}
