/*
 * Selects budget positions by paragraph group type or by task kind. It also bundles one position
 * list with its current (Biezace) and asset (Majatkowe) subsets into an IncomePositionGroupModel,
 * which SummaryIncomeModelBuilder then totals.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model;


namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Income
{
    public class IncomeBudgedPositionFilter
    {
        /// <summary>
        /// Returns a deferred query, so the filter runs each time the result is enumerated and
        /// reflects the source as it is at that moment.
        /// </summary>
        public IEnumerable<BudgedPosition> GetPositionForParagraphType(IEnumerable<BudgedPosition> positions, ParagraphGroupType groupType)
        {
            return positions.Where(a => a.ParagraphGroupType == groupType);
        }

        public List<BudgedPosition> GetPositionForTaskKind(List<BudgedPosition> positions, TaskKind taskKind)
        {
            return positions.Where(a => a.BudgedKind == taskKind).ToList();
        }

        /// <summary>
        /// Both subsets are deferred queries over the same list that is stored as AllPositions.
        /// Positions of any other group type appear only in AllPositions.
        /// </summary>
        public IncomePositionGroupModel GetPositonsAssetsAndCurrents(List<BudgedPosition> positions)
        {
            IncomePositionGroupModel tempModels = new IncomePositionGroupModel()
            {
                AllPositions = positions,
                CurrentPositions = GetPositionForParagraphType(positions, ParagraphGroupType.Biezace),
                AssetsPositions = GetPositionForParagraphType(positions, ParagraphGroupType.Majatkowe),
            };
            return tempModels;
        }
    }

    public class IncomePositionGroupModel
    {
        public IEnumerable<BudgedPosition> AllPositions { get; set; }
        public IEnumerable<BudgedPosition> AssetsPositions { get; set; }
        public IEnumerable<BudgedPosition> CurrentPositions { get; set; }
    }
}
