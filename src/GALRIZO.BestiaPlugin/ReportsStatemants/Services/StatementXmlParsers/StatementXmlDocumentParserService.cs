/*
 * Top-level statement loader that returns a StatementPackage, either from an XElement that is
 * already parsed or from a file path.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.StatementXmlParsers
{
    public interface StatementXmlDocumentParserService
    {
        StatementPackage LoadStatement(XElement xmlstatement);
        StatementPackage LoadStatement(string filePath);
    }
}
