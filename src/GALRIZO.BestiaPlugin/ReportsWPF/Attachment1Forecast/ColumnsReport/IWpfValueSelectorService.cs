/*
 * Strategy for one report row: a row caption, plus a string value taken from each PositionWPF.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport
{
    public interface IWpfValueSelectorService
    {
        string GetRowDescription();

        string GetValue(PositionWPF position);
    }
}
