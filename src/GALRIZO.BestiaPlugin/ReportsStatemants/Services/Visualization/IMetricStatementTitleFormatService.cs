/*
 * Formats one title string from a whole StatementPackage.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Visualization
{
    public interface IMetricStatementTitleFormatService { string FormatTitle(StatementPackage statementPackage); }
}
