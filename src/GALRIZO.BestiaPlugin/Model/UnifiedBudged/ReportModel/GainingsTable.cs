/*
 * Builds the top level of a gainings report from a planning document. It holds one
 * GainingsTableTaskKindPart per chosen task kind, or a single TaskKind.Brak part when grouping by
 * task kind is off. Sum asks each part to sum itself and adds the parts' totals into the table's
 * overall totals. It also adds the totals of their Biezace and Majatkowe group parts into the
 * current and estate totals. Positions without a task kind are counted by every part, so Sum
 * removes their extra copies at the end.
 */
namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged.ReportModel
{
    using GALRIZO.BestiaPlugin.CommonServices;
    using GALRIZO.BestiaPlugin.Enums;
    using GALRIZO.BestiaPlugin.Forms;
    using GALRIZO.BestiaPlugin.Forms.Budged;
    using System.Collections.Generic;
    using System.Linq;

    public class GainingsTable : List<GainingsTableTaskKindPart>
    {
        private PlanningDocument document;

        private IParagraphGroupService paragraphGroupService;

        /// <summary>
        /// Protected, so only the public constructor and derived types build a table. All six
        /// totals start at zero for Sum to add into.
        /// </summary>
        protected GainingsTable()
        {
            this.EstateSummary = new PositionValues();
            this.EstateSummaryInGroup = new PositionValues();
            this.CurrentSummary = new PositionValues();
            this.CurrentSummaryInGroup = new PositionValues();
            this.Summary = new PositionValues();
            this.SummaryInGroup = new PositionValues();
        }

        public GainingsTable(IParagraphGroupService paragraphIcomeGroupService, ActionCreateUnifiedBudgetFromScratchWizardFormResultType actionType, PlanningDocument document, IGenerateRaportFormOptonsIncome options) : this()
        {
            this.Options = options;
            this.document = document;
            this.paragraphGroupService = paragraphIcomeGroupService;
            // With grouping off, the single Brak part accepts positions of every kind.
            if (!options.GroupByTaskKindAndParagraphGroupType)
            {
                this.Add(new GainingsTableTaskKindPart(TaskKind.Brak, paragraphIcomeGroupService, actionType, document));
            }
            else
            {
                foreach (TaskKind kind in options.ChoosenTaskKind)
                {
                    this.Add(new GainingsTableTaskKindPart(kind, paragraphIcomeGroupService, actionType, document));
                }
            }
        }

        /// <summary>
        /// Adds onto the current totals without clearing them first.
        /// </summary>
        public void Sum()
        {
            foreach (GainingsTableTaskKindPart item in this)
            {
                item.Sum();
                this.Summary += item.Summary;
                this.SummaryInGroup += item.SummaryInGroup;
                foreach (GainingsTableGroupPart group in item.Items)
                {
                    if (group.GroupType == ParagraphGroupType.Biezace)
                    {
                        this.CurrentSummary += group.Summary;
                        this.CurrentSummaryInGroup += group.SummaryInGroup;
                    }
                    else if(group.GroupType == ParagraphGroupType.Majatkowe)
                    {
                        this.EstateSummary += group.Summary;
                        this.EstateSummaryInGroup += group.SummaryInGroup;
                    }
                }
            }

            // pozycje bez rodzaju zadania występują w każdej części - w sumie tablicy liczone są raz
            DocumentChangeAttachmentGainings gainings = this.document.Document.Changes.GainingsSummaryPositions;
            // A kindless position is counted once in each of the Count parts, so it is subtracted
            // Count - 1 times. For example, with three parts and a kindless position of value 100,
            // the table summary holds 300 after the loop above and 100 after two subtractions.
            // With one part nothing is removed.
            if ((this.Count > 1) && (null != gainings) && (null != gainings.Positions))
            {
                foreach (DocumentChangeGroupedPosition position in gainings.Positions.Where(x => null == x.Kind))
                {
                    GainingsPosition item = new GainingsPosition();
                    item.Add(position);
                    ParagraphGroupType type = this.paragraphGroupService.GetParagraphGroupType(position);
                    for (int i = 1; i < this.Count; i++)
                    {
                        this.Summary -= item.Summary;
                        this.SummaryInGroup -= item.SummaryInGroup;
                        // Group types other than Biezace and Majatkowe change only Summary and
                        // SummaryInGroup, matching the additions in the first loop.
                        if (type == ParagraphGroupType.Biezace)
                        {
                            this.CurrentSummary -= item.Summary;
                            this.CurrentSummaryInGroup -= item.SummaryInGroup;
                        }
                        else if (type == ParagraphGroupType.Majatkowe)
                        {
                            this.EstateSummary -= item.Summary;
                            this.EstateSummaryInGroup -= item.SummaryInGroup;
                        }
                    }
                }
            }
        }


        public PositionValues EstateSummary { get; set; }

        public PositionValues EstateSummaryInGroup { get; set; }

        public PositionValues CurrentSummary { get; set; }

        public PositionValues CurrentSummaryInGroup { get; set; }

        public PositionValues Summary { get; set; }

        public PositionValues SummaryInGroup { get; set; }

        public IGenerateRaportFormOptonsIncome Options { get; private set; }
    }
}
