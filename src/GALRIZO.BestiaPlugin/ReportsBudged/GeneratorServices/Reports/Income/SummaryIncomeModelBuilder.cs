/*
 * Turns an IncomePositionGroupModel into summary rows. For the asset, current and all-position
 * lists it computes one IncomeSummaryArgs each, tagged with a row type. It returns them either as
 * an ordered list or inside a SummaryModelContainer. AddSummaryColumn does all the arithmetic, and
 * the public methods only choose row types and ordering.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Service.IncomeReports;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Income
{
    public class SummaryIncomeModelBuilder
    {
        /// <summary>
        /// Returns three rows in this order: the current positions' total tagged SummaryCurrency,
        /// the asset positions' total tagged SummaryAsset, then the total of all positions tagged
        /// SummaryGeneralValue.
        /// </summary>
        public List<IncomeSummaryArgs> GetSummaryForAllTaskKinds(IncomePositionGroupModel positionModel)
        {
            List<IncomeSummaryArgs> incomeSummaryArgs = new List<IncomeSummaryArgs>();

            var generalForCurrents = AddSummaryColumn(positionModel.AssetsPositions.ToList(), IncomeSummaryRowType.SummaryAsset);
            var generalForAssets = AddSummaryColumn(positionModel.CurrentPositions.ToList(), IncomeSummaryRowType.SummaryCurrency);

            var generalForAll = AddSummaryColumn(positionModel.AllPositions.ToList(), IncomeSummaryRowType.SummaryGeneralValue);

            incomeSummaryArgs.Add(generalForAssets);
            incomeSummaryArgs.Add(generalForCurrents);
            incomeSummaryArgs.Add(generalForAll);

            return incomeSummaryArgs;
        }

        
        /// <summary>
        /// Computes the same three totals with the per-task row types, ordered current, asset, then
        /// all.
        /// </summary>
        public List<IncomeSummaryArgs> GetSummarySingleTaskSection(IncomePositionGroupModel positionModel)
        {
            List<IncomeSummaryArgs> incomeSummaryArgs = new List<IncomeSummaryArgs>();

            var summaryForAssets = AddSummaryColumn(positionModel.AssetsPositions.ToList(), IncomeSummaryRowType.GeneralForTaskAsset);
            var summaryForCurrents = AddSummaryColumn(positionModel.CurrentPositions.ToList(), IncomeSummaryRowType.GeneralForTaskCurrent);
            var generalForAll = AddSummaryColumn(positionModel.AllPositions.ToList(), IncomeSummaryRowType.GeneralForTask);

            incomeSummaryArgs.Add(summaryForCurrents);
            incomeSummaryArgs.Add(summaryForAssets);
            incomeSummaryArgs.Add(generalForAll);

            return incomeSummaryArgs;
        }

        public SummaryModelContainer GetSummarySingleTaskSectionModel(IncomePositionGroupModel positionModel)
        {
            SummaryModelContainer model = new SummaryModelContainer()
            {
                Assets = AddSummaryColumn(positionModel.AssetsPositions.ToList(), IncomeSummaryRowType.GeneralForTaskAsset),
                Currents = AddSummaryColumn(positionModel.CurrentPositions.ToList(), IncomeSummaryRowType.GeneralForTaskCurrent),
                General = AddSummaryColumn(positionModel.AllPositions.ToList(), IncomeSummaryRowType.GeneralForTask)
            };

            return model;
        }

        /// <summary>
        /// ValueGeneral sums every position, while ValueInGroup sums only those for which
        /// P4NotIn_0_3_4 is true. For values 100, 50 and 30 where only the 50 fails that test,
        /// ValueGeneral is 180 and ValueInGroup is 130. An empty list gives zero for both.
        /// </summary>
        private IncomeSummaryArgs AddSummaryColumn(List<BudgedPosition> positions, IncomeSummaryRowType summaryType)
        {

            IncomeSummaryArgs incomeSumRow = new IncomeSummaryArgs()
            {
                ValueGeneral = positions.Sum(m => m.Value),
                ValueInGroup = positions.Where(z => z.P4NotIn_0_3_4()).Sum(m => m.Value),
                RowType = summaryType
            };

            return incomeSumRow;
        }
    }
}
