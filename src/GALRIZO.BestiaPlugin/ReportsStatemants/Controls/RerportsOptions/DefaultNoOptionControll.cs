/*
 * Option panel for a statement part that has nothing to configure: it shows a fixed label, always
 * reports valid, ignores the positions given to Setup, and hands back the options collection it
 * was built with unchanged, with that collection's empty configuration as its own.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GALRIZO.BestiaPlugin.Controls.Reports;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Controls.RerportsOptions
{
    /// <summary>
    /// Panel części sprawozdania bez opcji: zostawia zbiór opcji bez zmian.
    /// </summary>
    public class DefaultNoOptionControll : UserControl, IReportStatementConfigurationControll
    {
        private readonly StOptionsCollection spOptionsCollection;

        /// <summary>
        /// Without an argument, the panel works on a new collection of its own.
        /// </summary>
        public DefaultNoOptionControll() : this(new StOptionsCollection())
        {
        }

        public DefaultNoOptionControll(StOptionsCollection spOptionsCollection)
        {
            this.spOptionsCollection = spOptionsCollection;
            Size = new System.Drawing.Size(259, 24);
            Controls.Add(new Label { AutoSize = true, Location = new System.Drawing.Point(13, 5), Text = "Raport nie ma opcji." });
        }

        public object GetConfiguration() => spOptionsCollection.EmpytConfig;

        public bool IsValid() => true;

        public void Setup(List<StatementPosition> positions)
        {
        }

        public StOptionsCollection GetOptionsCollection() => spOptionsCollection;
    }
}
