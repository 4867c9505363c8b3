/*
 * Declares a factory that maps each statement report part to the IStatementHtmlGenerator that
 * renders it. Callers therefore choose a generator per part instead of creating one themselves.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.Model.ZipxXML;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.BudgedStateGeneral;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.BudgedStateGeneral.Calculator;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ModelCommonView;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.VELVENEX
{
    /// <summary>
    /// Picks the HTML generator for a statement report part.
    /// </summary>
    public interface IStatementWizardGeneratorFactory
    {
        /// <summary>
        /// Receives the part through its ICreatorReportPartStatement interface and returns the
        /// generator itself.
        /// </summary>
        IStatementHtmlGenerator CreateStetementGeneratorFactoryForReport(ICreatorReportPartStatement item);
    }
}
