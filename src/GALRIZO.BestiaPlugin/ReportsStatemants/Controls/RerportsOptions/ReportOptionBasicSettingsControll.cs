/*
 * Base options panel holding one chapter-summing checkbox and a ChapterAndDivisionSumaryOptions
 * object that the CheckedChanged handler keeps in step with it. GetOptionsCollection is virtual
 * and throws NotImplementedException here. A derived panel overrides it and uses the protected
 * options, spOptionsCollection and GetSumOption to fill the shared collection.
 */
using GALRIZO.BestiaPlugin.Controls.Reports;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Controls.RerportsOptions
{
    public partial class ReportOptionBasicSettingsControll : UserControl, IReportStatementConfigurationControll
    {
      
        protected ChapterAndDivisionSumaryOptions options;
        protected StOptionsCollection spOptionsCollection;

        public ReportOptionBasicSettingsControll(StOptionsCollection spOptionsCollection)
        {
            options = new ChapterAndDivisionSumaryOptions();
            this.spOptionsCollection = spOptionsCollection;
            // options must exist before the Checked assignment below, which can raise
            // CheckedChanged and write into it.
            InitializeComponent();
            chbChapterSummary.Checked = options.SumChapter;
        }


        public object GetConfiguration()
        {

            options.SumChapter = chbChapterSummary.Checked;
            return options;
        }

        protected bool GetSumOption()
        {
            return chbChapterSummary.Checked;
        }
        public virtual StOptionsCollection GetOptionsCollection()
        {
            throw new NotImplementedException("Musisz przeciążyć tą metodą");
        }

        public bool IsValid()
        {
            return true;
        }

        public void Setup(List<StatementPosition> positions)
        {

        }

        private void chbChapterSummary_CheckedChanged(object sender, EventArgs e)
        {
            options.SumChapter = chbChapterSummary.Checked;
        }
    }
}
