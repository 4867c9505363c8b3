/*
 * Represents one income chapter, identified by Section and Number, and totals the gainings
 * positions of an attachment that fall into it. Callers set Section, Number, DocumentDate,
 * GroupType and Kind before calling SetDescription or Sum, because both read those properties.
 * SetDescription looks up the chapter text for the document date. Sum filters the positions by
 * chapter, task kind and paragraph group, wraps each match in its own GainingsPosition, and adds
 * their Summary and SummaryInGroup into the chapter's two totals.
 */
using System;
using System.Collections.Generic;
using GALRIZO.BestiaPlugin.CommonServices;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Forms.Budged;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged.ReportModel
{
    /// <summary>
    /// Rozdział dochodów w raporcie kwotowym od Bestii
    /// </summary>
    public class GainingsChapter : List<GainingsPosition>
    {
        /// <summary>
        /// Sum uses this service to classify each position into a paragraph group, then compares
        /// the result with GroupType.
        /// </summary>
        private IParagraphGroupService paragraphIcomeGroupService;
        public DateTime DocumentDate { get; set; }
        public string Section { get; set; }
        public string Number { get; set; }
        public string Description { get; private set; }
        public ParagraphGroupType GroupType { get; set; }
        public PositionValues Summary { get; set; }
        public PositionValues SummaryInGroup { get; set; }
        public TaskKind Kind { get; set; }

        public GainingsChapter(IParagraphGroupService paragraphIcomeGroupService)
        {
            // Both totals start empty rather than null, so they can be read before Sum has run.
            Summary = new PositionValues();
            SummaryInGroup = new PositionValues();

            this.paragraphIcomeGroupService = paragraphIcomeGroupService;
        }

        public void SetDescription()
        {
            var chapterDescription = Plugin.ThisPlugin.ClassificationDictionariesPackageService
                .GetClassificationUnitItem(Number, DocumentDate, BudgedUnitName.Chapter);

            // When the dictionary has no item for this Number and date, Description keeps its
            // previous value, which is null on a new instance.
            if (chapterDescription != null)
            {
                Description = chapterDescription.Text;
            }
        }

        public void Sum(DocumentChangeAttachmentGainings gainings)
        {
            var positions = new List<GainingsPosition>();

            // When gainings or its Positions is null, nothing is recomputed and both totals keep
            // their earlier values.
            if (gainings.IsNotNull() && gainings.Positions != null)
            {
                // A chapter Kind of Brak accepts every position, and a position with no kind
                // passes any chapter Kind. For example, a chapter of kind A takes positions of
                // kind A and positions with no kind, but rejects kind B.
                foreach (var position in gainings.Positions)
                    if (Kind == TaskKind.Brak || position.Kind == null || position.Kind.Kind == Kind)
                        if (!position.Section.IsNull()
                            && !position.Section.Value.IsNull()
                            && position.Section.Value.Equals(Section)
                            && !position.Chapter.IsNull()
                            && !position.Chapter.Value.IsNull()
                            && position.Chapter.Value.Equals(Number)
                            && paragraphIcomeGroupService.GetParagraphGroupType(position) == GroupType)
                        {
                            // Each match becomes a one-element GainingsPosition, and a position
                            // with no kind is recorded as Brak.
                            var item = new GainingsPosition()
                            {
                                Number = position.ParagraphSymbol,
                                Paragraph = position.ParagraphValue,
                                Kind = position.Kind != null ? position.Kind.Kind : TaskKind.Brak,
                                Chapter = position.Chapter.IsNotNull() ? position.Chapter.Value : null,
                                Section = position.Section.IsNotNull() ? position.Section.Value : null,
                                DocumentDate = DocumentDate
                            };
                            item.Add(position);
                            positions.Add(item);
                        }

                // The totals are cleared only after filtering, so a repeated Sum call replaces
                // them rather than adding onto them.
                Summary.Clear();
                SummaryInGroup.Clear();

                foreach (var item in positions)
                {
                    Summary += item.Summary;
                    SummaryInGroup += item.SummaryInGroup;
                }
            }
        }
    }
}
