/*
 * Splits budget positions into revenue (Przychody) and expenditure (Rozchody) lists and turns each
 * into numbered per-paragraph items. It sums each list's values into a RevenueModel that also
 * carries the attachment list and the detail flag from the report options. Positions of any other
 * attachment type are dropped. BuildItemsForAttachment groups positions by ParagraphP4 in
 * ascending key order and emits one item per group carrying the group total. When details are on,
 * it attaches task-named positions beneath each item.
 */
namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.RevenueAndExpenditaries.Calculator
{
    #region Using

    using System.Collections.Generic;
    using System.Linq;

    using GALRIZO.BestiaPlugin.Enums;
    using GALRIZO.BestiaPlugin.Forms;
    using GALRIZO.BestiaPlugin.Model;
    using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.RevenueAndExpenditaries.Models;

    #endregion

    public class PositionCalculatorRevenueAndExpenditiaresService
        : IPositionCalculatorRevenueAndExpenditiaresService
    {
        #region Methods

        public RevenueModel GetCalulatedDocumentSectionModel(List<BudgedPosition> positions, IGenerateReportFormOptionsRevenueAndExpenditaries reportOptions)
        {
            var dataSource = new RevenueModel { Attachments = reportOptions.AttachmentToExportList };
            // Each position lands in at most one list. A type matching neither is excluded from
            // both the items and the totals.
            var revenuePositions = positions.Where(atachment => atachment.AttachmentType == AttachmentType.Przychody).ToList();
            var expenditiersPositions = positions.Where(atachment => atachment.AttachmentType == AttachmentType.Rozchody).ToList();
            dataSource.ExpendituresItems = BuildItemsForAttachment(expenditiersPositions, reportOptions.ShowDetails);
            dataSource.SumGeneralExpenditures = expenditiersPositions.Sum(sumOfParagraph => sumOfParagraph.Value);
            dataSource.RevenueItems = BuildItemsForAttachment(revenuePositions, reportOptions.ShowDetails);
            dataSource.SumGeneralRevenue = revenuePositions.Sum(sumOfParagraph => sumOfParagraph.Value);
            dataSource.ShowDetails = reportOptions.ShowDetails;
            return dataSource;
        }

        private static List<RevenueExpendItem> BuildItemsForAttachment(IEnumerable<BudgedPosition> positions, bool showDetails)
        {
            var result = new List<RevenueExpendItem>();
            // LP numbering starts at 1 and increases once per paragraph group. Because each list
            // is built in a separate call, revenue and expenditure items are numbered
            // independently from 1.
            int i = 1;
            foreach (var groupedItemsOfParagraph in positions.GroupBy(item => item.ParagraphP4).OrderBy(item => item.Key))
            {
                RevenueExpendItem realItem = null;
                int index = 0;
                foreach (var item in groupedItemsOfParagraph)
                {
                    index++;
                    // Only the first position of a group creates the item, so its ParagraphUnit
                    // text and symbol stand for the whole group. Amount is the sum over the group:
                    // values 100 and 50 under one paragraph give a single item of 150.
                    if (realItem == null)
                    {
                        realItem = new RevenueExpendItem
                                       {
                                           Amount = groupedItemsOfParagraph.Sum(sumOfParagraph => sumOfParagraph.Value),
                                           LP = i,
                                           Description = item.ParagraphUnit.Text,
                                           Paragraph = item.ParagraphUnit.Symbol
                                       };
                        result.Add(realItem);
                        i++;
                    }

                    // Details are added only for positions with a non-empty TaskName, so the
                    // details under an item may add up to less than its Amount.
                    if (showDetails && !string.IsNullOrEmpty(item.TaskName))
                    {
                        var child = new RevenueExpendItemDetails
                                        {
                                            Description = item.TaskName,
                                            Amount = item.Value
                                        };
                        realItem.Details.Add(child);
                    }
                }
            }

            return result;
        }

        #endregion
    }
}
