/*
 * Looks up the report-part option for an element name and exposes an enable switch.
 */
namespace GALRIZO.BestiaPlugin.Model.Config
{
    public interface ICreatorOptionsConfiguration
    {
        ICreatorReportPartOption GetOptionForReportElement(string reportElement);
        bool IsConfigurationEnabled { get; set; }
    }
}
