/*
 * Builds and sums the part of a gainings report for one task kind. The constructor takes the
 * document change with the latest effective date and uses its document date for every row. It
 * creates one group part each for Biezace and Majatkowe and places each matching position into a
 * section, chapter and paragraph row under the part of its group type. Sum later recomputes this
 * part's totals from all matching positions, not just those placed in the tree, and lets each
 * group part do the same.
 */
namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged.ReportModel
{
    using GALRIZO.BestiaPlugin.CommonServices;
    using GALRIZO.BestiaPlugin.Enums;
    using GALRIZO.BestiaPlugin.Forms.Budged;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class GainingsTableTaskKindPart
    {
        private PlanningDocument document;

        /// <summary>
        /// The change with the latest effective date. Its document date becomes DocumentDate for
        /// all sections, chapters and rows built here.
        /// </summary>
        private DocumentChange lastChange;

        private DocumentChangeAttachmentGainings gainings;

        private GainingsTableTaskKindPart()
        {
            this.Items = new List<GainingsTableGroupPart>();
            this.Summary = new PositionValues();
            this.SummaryInGroup = new PositionValues();
        }

        /// <summary>
        /// Changes.Documents must be non-empty, since Max throws on an empty sequence. When several
        /// changes share the latest effective date, the first of them in array order is used.
        /// </summary>
        public GainingsTableTaskKindPart(TaskKind kind, IParagraphGroupService paragraphGroupService, ActionCreateUnifiedBudgetFromScratchWizardFormResultType actionType, PlanningDocument document) : this()
        {
            {
                this.Kind = kind;
                this.document = document;
                var maxDate = this.document.Document.Changes.Documents.Max(x => x.Header.EffectiveDate.DateValue);
                this.lastChange = this.document.Document.Changes.Documents.Where(x => x.Header.EffectiveDate.DateValue.Equals(maxDate)).FirstOrDefault();
            }
            this.gainings = document.Document.Changes.GainingsSummaryPositions;
            this.DocumentDate = this.lastChange.Header.DocumentDate.DateValue;
            this.BudgetYear = this.document.Document.Header.BudgedYear.IntValue;
            // Both group parts are created even when no position falls into them, so Sum and the
            // table find a Biezace part and a Majatkowe part.
            this.Items.Add(new GainingsTableGroupPart(paragraphGroupService) { GroupType = ParagraphGroupType.Biezace, Kind = kind, DocumentDate = this.DocumentDate});
            this.Items.Add(new GainingsTableGroupPart(paragraphGroupService) { GroupType = ParagraphGroupType.Majatkowe, Kind = kind, DocumentDate = this.DocumentDate });
            if (this.gainings != null && this.gainings.Positions != null)
            { 
                foreach (DocumentChangeGroupedPosition position in this.gainings.Positions)
                {
                    // TaskKind.Brak lets every position through, and a position with no Kind
                    // passes for every part. This is why GainingsTable.Sum subtracts the extra
                    // copies of kindless positions.
                    if ((TaskKind.Brak == this.Kind) || (null == position.Kind) || (position.Kind.Kind == this.Kind))
                    {
                        var type = paragraphGroupService.GetParagraphGroupType(position);
                        // Only the two parts created above can match, so the position's group type
                        // is expected to be Biezace or Majatkowe.
                        GainingsTableGroupPart part = this.Items.Where(x => x.GroupType == type).FirstOrDefault();
                        this.Add(part, paragraphGroupService, actionType, position);
                    }                    
                }
            }
        }

        /// <summary>
        /// Reloads gainings from the document before summing, so changes made to the document's
        /// summary positions after construction are included. Unlike the constructor, it applies
        /// neither the action-type filter nor the group type, so Summary covers every position of
        /// this kind.
        /// </summary>
        public void Sum()
        {
            this.gainings = this.document.Document.Changes.GainingsSummaryPositions;
            List<GainingsPosition> listOfPositions = new List<GainingsPosition>();
            if (this.gainings.IsNotNull() && this.gainings.Positions.IsNotNull())
            {
                foreach (DocumentChangeGroupedPosition position in this.gainings.Positions)
                {
                    if ((TaskKind.Brak == this.Kind) || (null == position.Kind) || (position.Kind.Kind == this.Kind))
                    {                        
                        GainingsPosition temp = new GainingsPosition
                        {
                            Number = position.ParagraphSymbol,
                            Paragraph = position.ParagraphValue,
                            Kind = position.Kind.IsNotNull() ? position.Kind.Kind : TaskKind.Zlecone,
                            Chapter = position.Chapter.IsNotNull() ? position.Chapter.Value : null,
                            Section = position.Section.IsNotNull() ? position.Section.Value : null,
                            DocumentDate = this.DocumentDate
                        };
                        temp.Add(position);
                        listOfPositions.Add(temp);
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
            foreach (GainingsTableGroupPart item in this.Items)
            {
                item.Sum(this.gainings);
            }
        }

        /// <summary>
        /// Places one position into the tree under part, creating the section, chapter and
        /// paragraph row on first use. The action type decides whether the position is shown at
        /// all. position.Section must be set, because its value is read without a null check.
        /// </summary>
        private void Add(GainingsTableGroupPart part, IParagraphGroupService paragraphIcomeGroupService, ActionCreateUnifiedBudgetFromScratchWizardFormResultType actionType, DocumentChangeGroupedPosition position)
        {
            switch(actionType)
            {
                // In Last mode, only positions touched by the last amending document are shown.
                case ActionCreateUnifiedBudgetFromScratchWizardFormResultType.Last: 
                    if (!position.ModifiedByLastAmendingDocument)
                    {
                        return;
                    }
                    break;
                // In All mode, positions whose value before equals their value after are left out.
                // Any other action type keeps every position.
                case ActionCreateUnifiedBudgetFromScratchWizardFormResultType.All:
                    if (position.ValueBefore.Equals(position.ValueAfter))
                    {
                        return;
                    }
                    break;
                default:
                    break;

            }
            // Sections are matched by number alone, because a part holds only one group type and
            // one kind.
            GainingsSection section = part.Where(x => x.Number.Equals(position.Section.Value)).FirstOrDefault();
            if (section.IsNull())
            {
                section = new GainingsSection(paragraphIcomeGroupService)
                {
                    Number = position.Section.Value,
                    GroupType = part.GroupType,
                    Kind = this.Kind,
                    DocumentDate = this.DocumentDate
                };
                // The description is looked up only once, when the section is created.
                section.SetDescription();
                part.Add(section);
            }
            // A position without a chapter matches no chapter here and is handled by the fallback
            // below.
            GainingsChapter chapter = position.Chapter.IsNotNull() ? section.Where(x => x.Number.Equals(position.Chapter.Value) && x.Section.Equals(position.Section.Value)).FirstOrDefault() : null;
            // A new chapter records the section number, so the chapter lookup above can match it
            // on both section and chapter.
            if (chapter.IsNull() && position.Chapter.IsNotNull())
            {
                chapter = new GainingsChapter(paragraphIcomeGroupService)
                {
                    Number = position.Chapter.Value,
                    GroupType = part.GroupType,
                    Kind = this.Kind,
                    Section = section.IsNotNull() ? section.Number : string.Empty,
                    DocumentDate = this.DocumentDate
                };

                chapter.SetDescription();
                section.Add(chapter);
            }
            if (chapter.IsNull())
            {
                // A chapterless position goes into the section's first chapter. If the section has
                // none yet, a placeholder chapter numbered "0" is created without a description
                // lookup. For example, a position with section 801 and no chapter lands in chapter
                // "0" when the section is empty, but lands in chapter 80101 if that chapter
                // already exists there.
                if (section.Count == 0)
                {
                    chapter = new GainingsChapter(paragraphIcomeGroupService)
                    {
                        Number = "0",
                        GroupType = part.GroupType,
                        Kind = this.Kind,
                        Section = section.IsNotNull() ? section.Number : string.Empty,
                        DocumentDate = this.DocumentDate
                    };
                    section.Add(chapter);
                }
                chapter = section.First();
            }
            GainingsPosition gainingsPosition = null;
            if(chapter.IsNotNull())
            {
                // Rows are matched by paragraph symbol together with section and chapter, so the
                // same paragraph under two chapters gives two rows.
                gainingsPosition = chapter.Where(x => x.Number.Equals(position.ParagraphSymbol) && x.Section.Equals(position.Section.Value) && x.Chapter.Equals(chapter.Number)).FirstOrDefault();
            }
            if (gainingsPosition.IsNull())
            {
                // A new row is described from its Number, Paragraph and GroupSymbol, loaded with
                // this position's values and then attached to the chapter.
                gainingsPosition = new GainingsPosition()
                {
                    Number = position.ParagraphSymbol,
                    IsValueInGroup = position.IsValueInGroup(),
                    Paragraph = position.ParagraphValue,
                    TaskName = position.TaskName != null ? position.TaskName.Value : String.Empty,
                    Kind = position.Kind != null ? position.Kind.Kind : TaskKind.Zlecone,
                    GroupType = part.GroupType,
                    Chapter = chapter.IsNotNull() ? chapter.Number : string.Empty,
                    Section = section.IsNotNull() ? section.Number : string.Empty,
                    DocumentDate = this.DocumentDate,
                    GroupSymbol = position.Group.IsNotNull() ? position.Group.Value : string.Empty
                };
                gainingsPosition.SetDescription();
                gainingsPosition.Add(position);
                if (chapter.IsNotNull())
                {
                    chapter.Add(gainingsPosition);
                }
            }
            else
            {
                var tempPosition = new GainingsPosition()
                {
                    Number = position.ParagraphSymbol,
                    IsValueInGroup = position.IsValueInGroup(),
                    Paragraph = position.ParagraphValue,
                    TaskName = position.TaskName != null ? position.TaskName.Value : string.Empty,
                    GroupSymbol = position.Group.IsNotNull() ? position.Group.Value : string.Empty,
                    Kind = position.Kind != null ? position.Kind.Kind : TaskKind.Zlecone,
                    GroupType = part.GroupType,
                    Chapter = chapter.IsNotNull() ? chapter.Number : string.Empty,
                    Section = section.IsNotNull() ? section.Number : string.Empty,
                    DocumentDate = this.DocumentDate
                };
                tempPosition.SetDescription();
                tempPosition.Add(position);
                gainingsPosition += tempPosition;
            }
        }

        private PositionChange GetLastPositionChange(PositionChanges changes)
        {
            if (null != changes)
            {
                foreach (string constId in this.GetDocumentChangesConstIdsOrderByEffectiveDate())
                {
                    if (null != changes.Positions)
                    {
                        PositionChange result = changes.Positions.Where(x => x.ConstId.Equals(constId)).FirstOrDefault();
                        if (null != result)
                        {
                            return result;
                        }
                    }
                }
            }
            return null;
        }

        private List<string> GetDocumentChangesConstIdsOrderByEffectiveDate()
        {
            if (this.document.Document.Changes != null && this.document.Document.Changes.Documents != null && this.document.Document.Changes.Documents.Length > 0)
            {
                return this.document.Document.Changes.Documents.OrderByDescending(x => x.Header.EffectiveDate.DateValue).Select(x => x.ConstId).ToList();
            }
            else
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// Taken from the latest change's document date and passed to every group part, section,
        /// chapter and row this part creates.
        /// </summary>
        public DateTime DocumentDate { get; private set; }

        /// <summary>
        /// Read from the document header's budget year when the part is built.
        /// </summary>
        public int BudgetYear { get; private set; }

        public TaskKind Kind { get; private set; }

        public List<GainingsTableGroupPart> Items { get; private set; }

        public PositionValues Summary { get; set; }

        public PositionValues SummaryInGroup { get; set; }
    }
}
