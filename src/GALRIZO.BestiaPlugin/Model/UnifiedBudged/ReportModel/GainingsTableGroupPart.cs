/*
 * Holds the sections of one paragraph group type within one task-kind part and sums the positions
 * that belong to it. Sum filters the raw positions by task kind and by group type and rebuilds
 * this part's totals from them. It then hands the same positions to each section to sum.
 */
namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged.ReportModel
{
    using GALRIZO.BestiaPlugin.CommonServices;
    using GALRIZO.BestiaPlugin.Enums;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class GainingsTableGroupPart : List<GainingsSection>
    {
        private IParagraphGroupService paragraphIcomeGroupService;

        /// <summary>
        /// Private, so a part is only created through the public constructor, which supplies the
        /// paragraph group service that Sum needs.
        /// </summary>
        private GainingsTableGroupPart()
        {
            this.Summary = new PositionValues();
            this.SummaryInGroup = new PositionValues();
        }

        public GainingsTableGroupPart(IParagraphGroupService paragraphIcomeGroupService): this()
        {
            this.paragraphIcomeGroupService = paragraphIcomeGroupService;
        }

        /// <summary>
        /// Unlike GainingsSection.Sum, there is no section filter here. The totals cover every
        /// matching position of this group type, including ones that the task-kind part's Add kept
        /// out of the sections because of the action type. When gainings or its Positions is null,
        /// the totals are left as they were.
        /// </summary>
        public void Sum(DocumentChangeAttachmentGainings gainings)
        {
            List<GainingsPosition> listOfPositions = new List<GainingsPosition>();
            if ((null != gainings) && (null != gainings.Positions))
            {
                foreach(DocumentChangeGroupedPosition position in gainings.Positions)
                {
                    if ((TaskKind.Brak == this.Kind) || (null == position.Kind) || (position.Kind.Kind == this.Kind))
                    {
                        if (this.paragraphIcomeGroupService.GetParagraphGroupType(position) == this.GroupType)
                        {
                            GainingsPosition temp = new GainingsPosition
                            {
                                Number = position.ParagraphSymbol,
                                Paragraph = position.ParagraphValue,
                                Kind = (null != position.Kind) ? position.Kind.Kind : TaskKind.Zlecone,
                                Chapter = (null != position.Chapter) ? position.Chapter.Value : null,
                                Section = (null != position.Section) ? position.Section.Value : null,
                                DocumentDate = this.DocumentDate
                            };
                            // Kindless positions take TaskKind.Zlecone as the row's Kind; only the
                            // row's totals are used afterwards.
                            temp.Add(position);
                            listOfPositions.Add(temp);
                        }
                    }
                }
                this.Summary.Clear();
                this.SummaryInGroup.Clear();
                foreach (GainingsPosition item in listOfPositions)
                {
                    this.Summary += item.Summary;
                    this.SummaryInGroup += item.SummaryInGroup;
                }
            }
            foreach (GainingsSection section in this)
            {
                section.Sum(gainings);
            }

        }

        public ParagraphGroupType GroupType { get; set; }
 
        public PositionValues Summary { get; set; }

        public PositionValues SummaryInGroup { get; set; }

        public TaskKind Kind { get; set; }

        public DateTime DocumentDate { get; set; }
    }
}
