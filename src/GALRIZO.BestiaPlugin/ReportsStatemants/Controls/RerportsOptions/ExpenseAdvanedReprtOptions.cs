/*
 * Plain property bag of auto-properties holding a percentage format, an advanced-report flag and
 * the chapter-summing flag. It implements three option interfaces, so one instance can be passed
 * wherever any of them is expected.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Controls.RerportsOptions;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services;
using System;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Controls.RerportsOptions
{
    public class ExpenseAdvanedReprtOptions : IExpenseAdvanedReprtOptions , IChapterAndDivisionSumaryOptions, IStatementConfiguration
    {
        public PercentageDisplayFormat GetPercentageFormating { get; set; }
        public bool ShowAdvancedReport { get; set; }
        public bool SumChapter { get; set; }

        public void MargeOptions(object reportOptions)
        {
            throw new NotImplementedException();
        }
    }
}
