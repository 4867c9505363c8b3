/*
 * Turns budget positions into an IncomeReportModel by splitting them into current and asset
 * positions and building a division tree for each split. With grouping on, each chosen task kind
 * gets its own titled section built only from that kind's positions. Otherwise one untitled
 * section covers all positions. The all-kinds summaries are always taken from the full split, so
 * they do not depend on the grouping choice.
 */
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Models;
using GALRIZO.BestiaPlugin.Service;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Income
{
    public class PositionCalculatorIncomeService
    {
        private readonly IncomeBudgedPositionFilter incomeFilter;
        private readonly IncomePositionDataModelBuilder positionDataModelBuilder;
        private readonly SummaryIncomeModelBuilder summaryBuilder;

        public PositionCalculatorIncomeService()
        {
            this.incomeFilter = new IncomeBudgedPositionFilter();
            this.positionDataModelBuilder = new IncomePositionDataModelBuilder();
            this.summaryBuilder = new SummaryIncomeModelBuilder();
        }

        public IncomeReportModel GetCalulatedDocumentModel(List<BudgedPosition> positions, IGenerateRaportFormOptonsIncome reportOptions)
        {
            IncomeReportModel model = new IncomeReportModel();
            // Decided once for the whole report and passed to every BuildModelStructure call, so
            // all sections share one column layout.
            bool shouldBeChapterVisable = ServiceReportDataHelper.This.IsChapterColumnShouldBeVisible(positions, reportOptions.ShowChapterColumn);

            model.IsShowChapterColumnVisible = shouldBeChapterVisable;

            // The full split is used by the single section in the ungrouped case and by the
            // overall summaries at the end in both cases.
            var allPositions = this.incomeFilter.GetPositonsAssetsAndCurrents(positions);
            if (reportOptions.GroupByTaskKindAndParagraphGroupType)
            {
                // Sections follow the order of ChoosenTaskKind. An empty choice yields a model
                // with no sections, only the overall summaries.
                foreach (var typeKind in reportOptions.ChoosenTaskKind)
                {
                    DataTableSection sectionModel = new DataTableSection();
                    sectionModel.ShowTitle = true;
                    sectionModel.SectionTitle = typeKind.GetDescription();

                    // Filters from the raw positions list, then splits that subset into assets and
                    // currents for this section alone.
                    var positionsforTaskKind = this.incomeFilter.GetPositionForTaskKind(positions, typeKind);
                    var positionSegregated = this.incomeFilter.GetPositonsAssetsAndCurrents(positionsforTaskKind);

                    sectionModel.AssetsDivisionGroup = positionDataModelBuilder.BuildModelStructure( positionSegregated.AssetsPositions, shouldBeChapterVisable);
                    sectionModel.CurrentsDivisionGroup = positionDataModelBuilder.BuildModelStructure(positionSegregated.CurrentPositions, shouldBeChapterVisable);

                    // Each section's totals cover only that section's positions.
                    sectionModel.SummaryRecord = summaryBuilder.GetSummarySingleTaskSectionModel(positionSegregated);
                    model.DataTableSections.Add(sectionModel);
                }
            }
            else
            {
                DataTableSection sectionModel = new DataTableSection();
                sectionModel.ShowTitle = false;
                sectionModel.AssetsDivisionGroup = positionDataModelBuilder.BuildModelStructure(allPositions.AssetsPositions, shouldBeChapterVisable);
                sectionModel.CurrentsDivisionGroup = positionDataModelBuilder.BuildModelStructure(allPositions.CurrentPositions, shouldBeChapterVisable);
                sectionModel.SummaryRecord = summaryBuilder.GetSummarySingleTaskSectionModel(allPositions);
                model.DataTableSections.Add(sectionModel);
            }

            model.IncomeSummaryArgs = summaryBuilder.GetSummaryForAllTaskKinds(allPositions);
            return model;
        }

    }

}
