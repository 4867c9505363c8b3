/*
 * Collects the options for a single report by showing the configuration dialog for the given mode.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model.Config;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services
{
    public class StatementSingleReportOptionsGenerator : IStatementSingleReportOptionGenerator
    {
        public List<ParagrafGroupMappingItem> ParagrafOptions { get; set; }
        public StOptionsCollection GetReportOptions(StatementReportSingleMode reportType)
        {
            // The dialog is shown modally with its cancel button hidden. The options are read
            // after it closes but before the using block disposes it.
            using (FmReportConfgurationDialog ofrom = new FmReportConfgurationDialog(reportType))
            {
                ofrom.HideCancelBotton();
                ofrom.ShowDialog();
                return ofrom.GetStatementOptionsCollection;
            }
        }
    }
}
