/*
 * Parses a statement package and then fills in classification units for all of its positions,
 * combining the XML document parser with the unit-assigning service.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.StatementXmlParsers;
using System.Linq;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services
{
    public class StatementPositionWithUnitLoaderService
    {
        private StatementXmlDocumentParserService xmlPareser;
        private StatementPositionUnitsAsssigningService statementPositionUnitsService;
        public StatementPositionWithUnitLoaderService()
        {
            statementPositionUnitsService = new StatementPositionUnitsAsssigningService();
            xmlPareser = new StatementXmlDocumentParserServiceImp();
        }

        /// <summary>
        /// The string goes to the parser's file-path overload, which loads the file and checks the
        /// root name; the XElement overload skips that check.
        /// </summary>
        public StatementPackage GetStatementPackageWithUnits(string statementxml)
        {
            StatementPackage package = xmlPareser.LoadStatement(statementxml);
            // The first statement's header date is used for every position. First throws
            // InvalidOperationException when the package has no statements.
            statementPositionUnitsService.LoadPostionsWithUnits(package.GetAllPositions(), package.Statements.First().Header.StatementDate);
            return package;
        }

        public StatementPackage GetStatementPackageWithUnits(XElement statementxml)
        {
            StatementPackage package = xmlPareser.LoadStatement(statementxml);
            statementPositionUnitsService.LoadPostionsWithUnits(package.GetAllPositions(), package.Statements.First().Header.StatementDate);
            return package;

        }        
    }
}
