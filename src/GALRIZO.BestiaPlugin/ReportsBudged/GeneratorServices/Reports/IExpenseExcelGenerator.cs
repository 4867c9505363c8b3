/*
 * Turns an expense report input data model into an ExcelRowsModel of cells for spreadsheet output.
 */
using GALRIZO.BestiaPlugin.ExcellGenerator;
using GALRIZO.BestiaPlugin.Forms;
using static GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense.InputExpenseDataModel;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports
{
    public interface IExpenseExcelGenerator
    {
        ExcelRowsModel GetExcelCellModel(Expense.InputExpenseDataModel reportDataSource);
    }
}
