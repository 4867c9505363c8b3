/*
 * Models one paragraph row of a gainings report together with its value totals. Callers set the
 * identifying fields, call SetDescription to look up the row's text from the classification
 * dictionaries service for DocumentDate, and then call Add to load the values of one grouped
 * position. The + and - operators build a new row that keeps the left operand's identifying fields
 * and adds or subtracts the two PositionValues totals.
 */
namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged.ReportModel
{
    using GALRIZO.BestiaPlugin.Enums;
    using System;

    public class GainingsPosition
    {
        /// <summary>
        /// Both totals start as zeroed instances, so Clear and the operators have objects to work
        /// on for a freshly built row.
        /// </summary>
        public GainingsPosition()
        {
            this.Summary = new PositionValues();
            this.SummaryInGroup = new PositionValues();
        }

        /// <summary>
        /// Replaces Summary with a new PositionValues built from this one position, so a second
        /// call keeps only the latest values. SummaryInGroup gets the same values when the position
        /// reports IsValueInGroup(); otherwise the existing instance is zeroed in place.
        /// </summary>
        public void Add(DocumentChangeGroupedPosition position)
        {
            this.Summary = new PositionValues(position);
            if (position.IsValueInGroup())
            {
                this.SummaryInGroup = new PositionValues(position);
            }
            else
            {
                this.SummaryInGroup.Clear();
            }
        }

        /// <summary>
        /// When one operand is null, the other is returned as the same instance, not a copy, so
        /// later changes to the result also change that operand. Two nulls give a new zeroed row.
        /// Otherwise a new row is built with the left row's identifying fields, DocumentDate and
        /// IsValueInGroup, and with each total added value by value.
        /// </summary>
        public static GainingsPosition operator +(GainingsPosition left, GainingsPosition right)
        {
            if ((null == left) && (null == right))
            {
                return new GainingsPosition().Clear();
            }
            if ((null == left) && (null != right))
            {
                return right;
            }
            if ((null != left) && (null == right))
            {
                return left;
            }
            return new GainingsPosition { Chapter = left.Chapter, 
                Description = left.Description, 
                TaskName = left.TaskName, 
                Paragraph = left.Paragraph, 
                Number = left.Number, 
                Kind = left.Kind, 
                Section = left.Section, 
                GroupType = left.GroupType, 
                IsValueInGroup = left.IsValueInGroup, 
                Summary = left.Summary + right.Summary, 
                SummaryInGroup = left.SummaryInGroup + right.SummaryInGroup,
                DocumentDate = left.DocumentDate
            };
        }

        /// <summary>
        /// Zeroes the existing Summary and SummaryInGroup objects in place and returns this row for
        /// chaining. Any other holder of the same PositionValues instances sees the zeros too.
        /// </summary>
        public GainingsPosition Clear()
        {
            this.Summary.Clear();
            this.SummaryInGroup.Clear();
            return this;
        }

        public static GainingsPosition operator -(GainingsPosition left, GainingsPosition right)
        {
            if ((null == left) && (null == right))
            {
                return new GainingsPosition().Clear();
            }
            if ((null == left) && (null != right))
            {
                return right;
            }
            if ((null != left) && (null == right))
            {
                return left;
            }
            return new GainingsPosition { Chapter = left.Chapter, 
                Description = left.Description, 
                TaskName = left.TaskName, 
                Paragraph = left.Paragraph, 
                Number = left.Number, 
                Kind = left.Kind, 
                Section = left.Section, 
                GroupType = left.GroupType, 
                IsValueInGroup = left.IsValueInGroup, 
                Summary = left.Summary - right.Summary, 
                SummaryInGroup = left.SummaryInGroup - right.SummaryInGroup,
                DocumentDate = left.DocumentDate
            };
        }

        /// <summary>
        /// Looks up the text first, using Number as the paragraph key. Only
        /// NotFoundBudgetUnitItemException triggers the fallback. In the fallback, a row with a
        /// GroupSymbol but no Paragraph takes the trimmed text of its paragraph group, and any
        /// other row retries with Paragraph as the paragraph key. Other exceptions, and a not-found
        /// error raised inside the fallback, reach the caller. A null item leaves Description
        /// unchanged.
        /// </summary>
        public void SetDescription()
        {
            try
            {
                var item = Plugin.ThisPlugin.ClassificationDictionariesPackageService.GetClassificationUnitItem(this.Number, this.DocumentDate, BudgedUnitName.Paragraph);
                if (item != null)
                {
                    this.Description = item.Text;
                }
            }
            catch (NotFoundBudgetUnitItemException)
            {
                if (this.GroupSymbol.IsNotNullOrEmpty() && this.Paragraph.IsNullOrEmpty())
                {
                    var item = Plugin.ThisPlugin.ClassificationDictionariesPackageService.GetClassificationUnitItem(this.GroupSymbol, this.DocumentDate, BudgedUnitName.ParagraphGroup);
                    if (item.IsNotNull() && item.Text.IsNotNullOrEmpty())
                    {
                        this.Description = item.Text.Trim();
                    }
                }
                else
                {
                    var item = Plugin.ThisPlugin.ClassificationDictionariesPackageService.GetClassificationUnitItem(this.Paragraph, this.DocumentDate, BudgedUnitName.Paragraph);
                    if (item != null)
                    {
                        this.Description = item.Text;
                    }
                }
            }
        }

        public DateTime DocumentDate { get; set; }

        public string Paragraph { get; set; }

        public string Number { get; set; }

        public string Description { get; private set; }

        public string TaskName { get; set; }

        public string Chapter { get; set; }

        public string Section { get; set; }

        public bool IsValueInGroup { get; set; }

        public ParagraphGroupType GroupType { get; set; }

        public TaskKind Kind { get; set; }

        public string GroupSymbol { get; set; }

        public PositionValues Summary { get; set; }

        public PositionValues SummaryInGroup { get; set; }
    }
}
