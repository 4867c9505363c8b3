/*
 * Options panel for the capital expenditures part of a statement, with three check boxes copied
 * into a CapitalExpendituresOptions object: include § 606, include investment grants, and sum
 * chapters, the last one checked by default. The control owns a single options instance.
 * GetConfiguration overwrites its three flags from the boxes and returns it, so repeated calls
 * return the same updated object. GetOptionsCollection refreshes the flags first and then stores
 * the instance in the collection passed to the constructor.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GALRIZO.BestiaPlugin.Controls.Reports;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Controls.RerportsOptions
{
    /// <summary>
    /// Opcje części wydatków majątkowych sprawozdania: obok § 605 i 658 także § 606 i paragrafy
    /// dotacji na inwestycje; sumowanie rozdziałów.
    /// </summary>
    public class CapitalExpendituresReportOptions : UserControl, IReportStatementConfigurationControll
    {
        private readonly StOptionsCollection spOptionsCollection;
        private readonly CapitalExpendituresOptions options = new CapitalExpendituresOptions();
        private readonly CheckBox chbExpenditures = new CheckBox { AutoSize = true, Location = new System.Drawing.Point(13, 10), Text = "Uwzględnij § 606 (zakupy inwestycyjne)" };
        private readonly CheckBox chbGrants = new CheckBox { AutoSize = true, Location = new System.Drawing.Point(13, 34), Text = "Uwzględnij dotacje na inwestycje" };
        private readonly CheckBox chbChapterSummary = new CheckBox { AutoSize = true, Location = new System.Drawing.Point(13, 58), Text = "Sumuj rozdziały", Checked = true };

        public CapitalExpendituresReportOptions(StOptionsCollection spOptionsCollection)
        {
            this.spOptionsCollection = spOptionsCollection;
            Size = new System.Drawing.Size(340, 84);
            Controls.AddRange(new Control[] { chbExpenditures, chbGrants, chbChapterSummary });
        }

        public object GetConfiguration()
        {
            // The § 606 box sets ShowParaghapExpenseExpenditures, and the grants box sets
            // ShowParaghapExpenseGrandsExpense.
            options.ShowParaghapExpenseExpenditures = chbExpenditures.Checked;
            options.ShowParaghapExpenseGrandsExpense = chbGrants.Checked;
            options.SumChapter = chbChapterSummary.Checked;
            return options;
        }

        /// <summary>
        /// No combination of the check boxes is invalid.
        /// </summary>
        public bool IsValid() => true;

        public void Setup(List<StatementPosition> positions)
        {
        }

        public StOptionsCollection GetOptionsCollection()
        {
            GetConfiguration();
            // The collection keeps a reference to this control's options, so later calls to
            // GetConfiguration change what the collection holds.
            spOptionsCollection.CapitalExpendituresOptions = options;
            return spOptionsCollection;
        }
    }
}
