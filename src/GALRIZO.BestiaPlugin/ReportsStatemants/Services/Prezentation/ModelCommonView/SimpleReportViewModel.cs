/*
 * Holds the rows of a simple plan-versus-execution report, both flat and as a division → chapter →
 * paragraph tree, plus one totals record. The row types share one base class, and the virtual
 * GetText lets each level supply its own label: divisions their division text, chapters their
 * chapter text, plain rows their name. Every collection starts empty rather than null, so callers
 * can add items or loop without checks unless a setter assigns null.
 */
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ModelCommonView
{
    public class SimpleReportViewModel
    {
        public SimpleReportViewModel()
        {
            ReportRows = new List<SimpleRowItemModel>();
            ReportSummary = new SimpleTableSummary();
        }
        public List<SimpleRowItemModel> ReportRows { get; set; }
        /// <summary>
        /// Backed by an eager field initializer, so a new instance starts with an empty list just
        /// like ReportRows.
        /// </summary>
        public List<SimpleReporDivisionRowItem> Divisions { get => divisions; set => divisions = value; }
        public SimpleTableSummary ReportSummary { get; set; }

        private List<SimpleReporDivisionRowItem> divisions = new List<SimpleReporDivisionRowItem>();
    }
    public class SimpleReporChapterRowItem : SimpleRowItemModel
    {
        public SimpleReporChapterRowItem()
        {
        }
        private List<SimpleRowItemModel> paragraphs = new List<SimpleRowItemModel>();
        public List<SimpleRowItemModel> Paragraphs { get => paragraphs; set => paragraphs = value; }
        /// <summary>
        /// Chapter rows are labelled with ChapterText, not Name.
        /// </summary>
        public override string GetText => ChapterText;
    }

    public class SimpleReporDivisionRowItem : SimpleRowItemModel
    {
        public SimpleReporDivisionRowItem()
        {
        }
        private List<SimpleReporChapterRowItem> chapters = new List<SimpleReporChapterRowItem>();
        public List<SimpleReporChapterRowItem> Chapters { get => chapters; set => chapters = value; }
        /// <summary>
        /// Division rows are labelled with DivisionText.
        /// </summary>
        public override string GetText => DivisionText;
    }

    public class SimpleRowItemModel : ISimpleRowItemModel
    {
        public string LP { get; set; }
        public string Division { get; set; }
        public string Chapter { get; set; }
        public string Paragraph { get; set; }
        public string Name { get; set; }
        public string DivisionText { get; set; }
        public string ChapterText { get; set; }
        public decimal PlanValue { get; set; }
        public decimal ExecutionValue { get; set; }
        public decimal ExecutionPercent { get; set; }

        public virtual string GetText => Name;
    }

    public class SimpleTableSummary
    {
        /// <summary>
        /// The summary caption defaults to a fixed total label until set.
        /// </summary>
        private string summaryText = "Ogółem";
        public string SummaryText { get => summaryText; set => summaryText = value; }
        public decimal PlanValueP { get; set; }
        public decimal ExecutionValueW { get; set; }
        public decimal ExecutionPercent { get; set; }
    }
}
