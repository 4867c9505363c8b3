/*
 * Wizard report contract that uses object for both input and output, so callers must cast the
 * result; IsLandscape reports the orientation.
 */
namespace GALRIZO.BestiaPlugin.Service
{
    public interface IWizardReportServiceGenerator
    {
        object GetWizardHtmlReport(object options);
        object GetWizardVELVENEXReport(object options);
        bool IsLandscape();
    }
}
