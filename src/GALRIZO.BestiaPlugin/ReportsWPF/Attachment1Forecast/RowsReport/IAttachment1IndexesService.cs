/*
 * Supplies Attachment 1 index entries, either as ModelIndex objects or as ready XML elements.
 * Every method except the last takes a columnReport flag that defaults to false.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport.Indexes;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport
{
    public interface IAttachment1IndexesService
    {
        List<ModelIndex> GetAllIndexes(bool columnReport = false);

        XElement GetVELVENEXIndexXElement(bool columnReport = false);

        XElement[] GetHTMLIndexElements(bool columnReport = false);

        /// <summary>
        /// Looks up a single index by its integer number.
        /// </summary>
        ModelIndex GetIndex(int number, bool columnReport = false);

        XElement[] GetNotNumericalIndexeAsParagaph();
    }
}
