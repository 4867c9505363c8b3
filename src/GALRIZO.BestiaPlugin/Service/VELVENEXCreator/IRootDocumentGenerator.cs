/*
 * Builds an XElement from a CreatorReportPart and an ILegalActMetric, in the same shape as
 * IRootWPFDocumentGenerator.GetMetric, which takes text instead of a report part.
 */
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.Model.ZipxXML;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Service.VELVENEXCreator
{
    public interface IRootDocumentGenerator
    {
        XElement GetMetric(CreatorReportPart budgedTextReportPart, ILegalActMetric metric);
    }
}
