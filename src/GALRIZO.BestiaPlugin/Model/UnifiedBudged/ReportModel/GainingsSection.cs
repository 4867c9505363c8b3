/*
 * Groups the chapters of one section of a gainings report and computes the section's totals. The
 * task-kind part creates a section for a section number, group type and task kind, sets its text
 * with SetDescription and fills it with GainingsChapter items. Sum then recomputes the section's
 * own totals from the raw positions and passes the same positions on to each chapter's Sum.
 */
namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged.ReportModel
{
    using GALRIZO.BestiaPlugin.CommonServices;
    using GALRIZO.BestiaPlugin.Enums;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class GainingsSection : List<GainingsChapter>
    {
        /// <summary>
        /// Used in Sum to classify each position, so only positions of this section's GroupType
        /// count toward its totals.
        /// </summary>
        private readonly IParagraphGroupService paragraphIcomeGroupService;

        public GainingsSection(IParagraphGroupService paragraphIcomeGroupService)
        {
            this.Summary = new PositionValues();
            this.SummaryInGroup = new PositionValues();
            this.paragraphIcomeGroupService = paragraphIcomeGroupService;
        }

        public void SetDescription()
        {
            var item = Plugin.ThisPlugin.ClassificationDictionariesPackageService.GetClassificationUnitItem(this.Number, this.DocumentDate, BudgedUnitName.Div);
            if (item != null)
            {
                this.Description = item.Text;
            }
        }

        /// <summary>
        /// A position counts when three tests pass. Its kind must match: any kind passes when Kind
        /// is TaskKind.Brak, and kindless positions always pass. Its section value must equal
        /// Number, and its group type must equal GroupType. Totals are cleared and rebuilt only
        /// when gainings and its Positions are present. With null input they keep their previous
        /// values, while the chapters are still summed.
        /// </summary>
        public void Sum(DocumentChangeAttachmentGainings gainings)
        {
            List<GainingsPosition> listOfPositions = new List<GainingsPosition>();
            if ((null != gainings) && (null != gainings.Positions))
            {
                foreach (DocumentChangeGroupedPosition position in gainings.Positions)
                {
                    if ((TaskKind.Brak == this.Kind) || (null == position.Kind) || (position.Kind.Kind == this.Kind))
                    {
                        if ((null != position.Section) && (null != position.Section.Value)  && position.Section.Value.Equals(this.Number))
                        {
                            if(this.paragraphIcomeGroupService.GetParagraphGroupType(position) == this.GroupType)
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
                                // The temporary row serves only to split the position's values
                                // into Summary and SummaryInGroup. It is discarded after its
                                // totals are added.
                                temp.Add(position);
                                listOfPositions.Add(temp);
                            }                            
                        }
                    }
                }
                this.Summary.Clear();
                this.SummaryInGroup.Clear();
                foreach(GainingsPosition item in listOfPositions)
                {
                    this.Summary += item.Summary;
                    this.SummaryInGroup += item.SummaryInGroup;
                }
            }
            foreach (GainingsChapter chapter in this)
            {
                chapter.Sum(gainings);
            }
        }

        public PositionValues Summary { get; set; }

        public PositionValues SummaryInGroup { get; set; }

        public DateTime DocumentDate { get; set; }

        public string Number { get; set; }

        public string Description { get; private  set; }

        public ParagraphGroupType GroupType { get; set; }

        public TaskKind Kind { get; set; }
    }
}
