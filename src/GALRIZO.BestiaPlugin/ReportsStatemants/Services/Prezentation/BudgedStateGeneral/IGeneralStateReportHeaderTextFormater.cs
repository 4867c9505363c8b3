/*
 * Supplies formatted header texts for the general state report: title, organization name and date.
 */
namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.BudgedStateGeneral
{
    public interface IGeneralStateReportHeaderTextFormater
    {
            string GetTitle { get;}
            string GetOrganizationName { get; }
            string GetDate { get; }
    }
}
