/*
 * Reads a Period from an XML element, the same type the calculator factory selects its service by.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.StatementXmlParsers
{
    public interface IPeriodParserService
    {
        Period Load(XElement xml);
    }
}
