/*
 * Chooses an expense Excel generator from a single flag: one choice for vertical reports, another
 * for all others.
 */
using GALRIZO.BestiaPlugin.ExcellGenerator;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ModelCommonView;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports
{
    public interface IExpenseExcelGeneratorAbstractFactory
    {
        IExpenseExcelGenerator GetGeneratorForOptions(bool isVerticalReport);
    }
}
