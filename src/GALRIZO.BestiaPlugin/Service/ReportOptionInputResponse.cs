/*
 * Result of the report options dialog: report type, user's choice, and settings (null unless
 * confirmed).
 */
using GALRIZO.BestiaPlugin.Enums;
using System.Windows.Forms;

namespace GALRIZO.BestiaPlugin.Service
{
    public class ReportOptionInputResponse
    {
        public BudgedReportSingleMode ReportType { get; set; }
        public DialogResult DialogResult { get; set; }
        public object ReportSettings { get; set; }
    }
}
