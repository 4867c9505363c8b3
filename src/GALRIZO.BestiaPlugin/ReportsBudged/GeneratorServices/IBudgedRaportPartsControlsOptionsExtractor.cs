using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model.BudgedCreator;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices
{
    /// <summary>
    /// Builds the income report form options from a creator report part.
    /// </summary>
    public interface IIncomeBudgedOptionsExctrator
    {
        GenerateReportFormOptionsIncome GetOptions(CreatorReportPart itemIcome);
    }
    /// <summary>
    /// Interface for class wchich parrse options control froreport generator
    /// report generator should be for different budged report
    /// </summary>
    public interface IBudgedRaportPartsControlsOptionsExtractor<T>
        where T : class
    {
        T GetOptionsFromControlElement(CreatorReportPart itemIcome);
    }
    /// <summary>
    /// Gives the expense report options for one report part.
    /// </summary>
    public interface IExpenseOptionsExtractor
    {
        IGenerateReportFormOptionsExpense GetOptions(CreatorReportPart reportPart);

    }
    /// <summary>
    /// Gives the revenue-and-expenditure report options for one report part.
    /// </summary>
    public interface IRevenueAndExpenditiariesOptionExtractor
    {
        IGenerateReportFormOptionsRevenueAndExpenditaries GetOptions(CreatorReportPart reportItem);
    }
}
