/*
 * Keeps an editor controller and a budget report concatenator, both set once in the constructor.
 * The controller comes from the caller, while the concatenator is always created here and cannot
 * be supplied from outside.
 */
namespace GALRIZO.BestiaPlugin.ReportsBudged.Service.WizardVELVENEXCreator
{
    using VELVENEX.Editor.Plugins.Core.API;
    using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices;
    using GALRIZO.BestiaPlugin.Utils;
    using GALRIZO.BestiaPlugin.Model;

    /// <summary>
    /// Holds the controller and a concatenator service; it exposes no members.
    /// </summary>
    public class BudgedWizardDocumentCreator
    {
        private IController apiController;
        private BudgedReportConcatenatorService conctenatorService;

        public BudgedWizardDocumentCreator(IController apiController)
        {
            this.apiController = apiController;
            this.conctenatorService = new BudgedReportConcatenatorService();
        }

    }
}
