/*
 * User control that implements the statement-configuration interface around one designer checkbox,
 * which starts checked. Setup does nothing, IsValid always accepts, and GetOptionsCollection
 * throws NotImplementedException.
 */
using GALRIZO.BestiaPlugin.Controls.Reports;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Controls.RerportsOptions
{
    public partial class IncomeReportOptionsControll : UserControl,IReportStatementConfigurationControll
    {

        public IncomeReportOptionsControll()
        {
            InitializeComponent();
        }



        public void Setup(List<StatementPosition> positions)
        {

        }

        /// <summary>
        /// Returns null, so any consumer of this control must handle a missing configuration.
        /// </summary>
        public object GetConfiguration()
        {
            return null;
        }

        public bool IsValid()
        {
            return true;
        }

        public StOptionsCollection GetOptionsCollection()
        {
            throw new NotImplementedException();
        }
    }
}
