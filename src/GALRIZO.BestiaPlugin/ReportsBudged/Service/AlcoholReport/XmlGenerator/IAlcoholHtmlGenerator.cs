/*
 * Produces XML for the alcohol report: a table structure, switched by showParagraph, and one row
 * per record.
 */
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsBudged.Service.AlcoholReport.XmlGenerator
{
    public interface IAlcoholHtmlGenerator
    {
        XElement AddRow(AlcoholReportRecordArguments recordValues);
        XElement GetTableStructure(bool showParagraph);
    }
}
