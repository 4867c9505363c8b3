/*
 * Turns a raw value for a position symbol into display text; isExecution defaults to false.
 */
namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport
{
    public interface IPositionValueFormater
    {
        string GetValueText(string symbol, string value, bool isExecution = false);
    }
}
