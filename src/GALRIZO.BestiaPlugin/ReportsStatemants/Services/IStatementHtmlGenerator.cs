/*
 * Renders a statement package under a configuration as XML, as an untyped wizard result, or as a
 * default-title element, with IsLandscape setting the orientation.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.BudgedStateGeneral;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services
{
    public interface IStatementHtmlGenerator
    {
        bool IsLandscape { get; set; }
        XElement GetXMLReport(GALRIZO.BestiaPlugin.ReportsStatemants.Model.StatementPackage package,IStatementConfiguration configuration);

        object GetHtmlWizardReport(GALRIZO.BestiaPlugin.ReportsStatemants.Model.StatementPackage package, IStatementConfiguration configuration);



        XElement GetHtmlReportDefaultTitle(GALRIZO.BestiaPlugin.ReportsStatemants.Model.StatementPackage package, IStatementConfiguration configuration);
    }



    /// <summary>
    /// Members take the implicit values 0, 1 and 2 in declaration order, so the default is TwoDigit
    /// and the order does not follow digit count.
    /// </summary>
    public enum PercentageDisplayFormat
    {
        TwoDigit,
        NoDigit,
        OneDigit

    }
}
