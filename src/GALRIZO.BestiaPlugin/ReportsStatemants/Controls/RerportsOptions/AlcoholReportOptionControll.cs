/*
 * Options panel for the alcohol-prevention part of a statement, with three check boxes that map
 * onto an AlcoholStatementReportOptions object: division and chapter in one column, landscape
 * table, and chapter sums, the last one checked by default. GetConfiguration copies the current
 * check states into the single options instance the control owns and returns it. Every call
 * therefore hands back the same object, updated in place. GetOptionsCollection does the same and
 * then stores that object into the collection given at construction.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GALRIZO.BestiaPlugin.Controls.Reports;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.AlcoholStatement;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Controls.RerportsOptions
{
    /// <summary>
    /// Opcje części programu profilaktyki sprawozdania: dział i rozdział w jednej kolumnie, tabela
    /// w poziomie, sumowanie rozdziałów.
    /// </summary>
    public class AlcoholReportOptionControll : UserControl, IReportStatementConfigurationControll
    {
        private readonly StOptionsCollection spOptionsCollection;
        private readonly AlcoholStatementReportOptions options = new AlcoholStatementReportOptions();
        private readonly CheckBox chbConcatenate = new CheckBox { AutoSize = true, Location = new System.Drawing.Point(13, 10), Text = "Dział i rozdział w jednej kolumnie" };
        private readonly CheckBox chbLandscape = new CheckBox { AutoSize = true, Location = new System.Drawing.Point(13, 34), Text = "Tabela w poziomie" };
        private readonly CheckBox chbChapterSummary = new CheckBox { AutoSize = true, Location = new System.Drawing.Point(13, 58), Text = "Sumuj rozdziały", Checked = true };

        public AlcoholReportOptionControll(StOptionsCollection spOptionsCollection)
        {
            this.spOptionsCollection = spOptionsCollection;
            // The fixed size fits the three boxes, which are placed at fixed points 24 pixels
            // apart.
            Size = new System.Drawing.Size(340, 84);
            Controls.AddRange(new Control[] { chbConcatenate, chbLandscape, chbChapterSummary });
        }

        public object GetConfiguration()
        {
            options.ConcatenateDivisionAndChapter = chbConcatenate.Checked;
            options.IsLandscape = chbLandscape.Checked;
            options.SumChapter = chbChapterSummary.Checked;
            return options;
        }

        /// <summary>
        /// Every combination of the check boxes is accepted.
        /// </summary>
        public bool IsValid() => true;

        public void Setup(List<StatementPosition> positions)
        {
        }

        public StOptionsCollection GetOptionsCollection()
        {
            GetConfiguration();
            // This replaces whatever alcohol options the shared collection held before, with this
            // control's live instance.
            spOptionsCollection.AlcoholStatementReportOptions = options;
            return spOptionsCollection;
        }
    }
}
