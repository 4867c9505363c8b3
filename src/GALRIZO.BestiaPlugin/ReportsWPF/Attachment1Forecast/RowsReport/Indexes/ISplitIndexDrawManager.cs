/*
 * Builds one XElement for an index number and id, either as an index or as a sub-index.
 */
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport.Indexes
{
    public interface ISplitIndexDrawManager
    {
        XElement AddIndexOrSub(int nr, string id);
    }
}
