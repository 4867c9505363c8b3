/*
 * Supplies, for each single statement report mode, a WinForms options UserControl bound to an
 * option collection, and a header title.
 */
using GALRIZO.BestiaPlugin.Controls;
using GALRIZO.BestiaPlugin.Enums;
using System.Windows.Forms;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Controls
{
    public interface IFmReportConfgurationDialogStatementConfigurationFactory
    {
        UserControl GetOptionControlForReportType(StatementReportSingleMode reportType, StOptionsCollection spOptionCollection);
        string GetHeaderTitleForReportType(StatementReportSingleMode reportType);
    }
}
