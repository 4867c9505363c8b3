/*
 * Builds a StatementHeader from an XML element, one of the parsers used for statement XML.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.StatementXmlParsers
{
    public interface IStatementHeaderParserService
    {
        StatementHeader LoadFromXml(XElement xml);
    }
}
