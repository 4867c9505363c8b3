/*
 * Option panel for the expense part, where two check boxes choose the detailed listing and chapter
 * summing. GetConfiguration copies both boxes into one options object held by the panel and
 * returns that same object each time. GetOptionsCollection calls it first, then stores that object
 * in the shared collection and copies its chapter-summing flag into the basic options.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GALRIZO.BestiaPlugin.Controls.Reports;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Controls.RerportsOptions
{
    /// <summary>
    /// Opcje części wydatków sprawozdania: wykaz szczegółowy (kolumny wydatków bieżących i majątkowych)
    /// albo prosty oraz sumowanie rozdziałów.
    /// </summary>
    public class ExpenseReportOptionsControll : UserControl, IReportStatementConfigurationControll
    {
        private readonly StOptionsCollection spOptionsCollection;
        /// <summary>
        /// SumChapter starts as true to match the chapter-summary box, which is checked by default.
        /// </summary>
        private readonly ExpenseAdvanedReprtOptions options = new ExpenseAdvanedReprtOptions { SumChapter = true };
        private readonly CheckBox chbShowAdvancedReport = new CheckBox { AutoSize = true, Location = new System.Drawing.Point(13, 10), Text = "Wykaz szczegółowy (z podziałem na grupy wydatków)" };
        private readonly CheckBox chbChapterSummary = new CheckBox { AutoSize = true, Location = new System.Drawing.Point(13, 34), Text = "Sumuj rozdziały", Checked = true };

        public ExpenseReportOptionsControll(StOptionsCollection spOptionsCollection)
        {
            this.spOptionsCollection = spOptionsCollection;
            Size = new System.Drawing.Size(340, 60);
            Controls.AddRange(new Control[] { chbShowAdvancedReport, chbChapterSummary });
        }

        public object GetConfiguration()
        {
            options.ShowAdvancedReport = chbShowAdvancedReport.Checked;
            options.SumChapter = chbChapterSummary.Checked;
            return options;
        }

        public bool IsValid() => true;

        public void Setup(List<StatementPosition> positions)
        {
        }

        /// <summary>
        /// Opcje trafiają do zbioru i jako wykaz szczegółowy, i jako wykaz prosty.
        /// </summary>
        public StOptionsCollection GetOptionsCollection()
        {
            // The result is discarded, and the call is made for its side effect. Without it, the
            // stored options would keep the box states from the last GetConfiguration call, or the
            // initial values.
            GetConfiguration();
            spOptionsCollection.ExenseOptions = options;
            spOptionsCollection.ExenseBasicOptions.SumChapter = options.SumChapter;
            return spOptionsCollection;
        }
    }
}
