/*
 * Contract offering two ways to build a StatementGroupRB from XML: LoadHeadersFromXml, and
 * LoadFromXml, which takes a statement-group element.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.StatementXmlParsers
{
    public interface StatementGroupRBParserService
    {
        StatementGroupRB LoadHeadersFromXml(XElement xml);
        StatementGroupRB LoadFromXml(XElement xmlSatementGroup);
    }
}
