/*
 * Decides which classification codes each grouping level of the table shows, based on the
 * SumChapter option. Each getter returns a new settings object, so callers may change it freely.
 * Division rows always show only the division code. When SumChapter is true, chapter rows show
 * only the chapter code and paragraph rows only the paragraph code. When it is false, chapter rows
 * show the paragraph code and paragraph rows show both chapter and paragraph codes.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Controls.RerportsOptions;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ModelCommonView
{
    public class SummaryDivisionChapterRowColumnDisplayManager
    {
        public SummaryDivisionChapterRowColumnDisplayManager(IChapterAndDivisionSumaryOptions options)
        {
            this.options = options;
        }
        public DisplayUnitTextViewModel ChapterGroupSettings
        {
            get
            {
                return new DisplayUnitTextViewModel()
                {
                    ShowChapter = options.SumChapter,
                    ShowDivision = false,
                    ShowParagraph = !options.SumChapter,
                };
            }
        }
        public DisplayUnitTextViewModel DivisionGroupSettings
        {
            get
            {
                return new DisplayUnitTextViewModel()
                {
                    ShowDivision = true,
                    ShowChapter = false,
                    ShowParagraph = false,
                };
            }
        }
        public DisplayUnitTextViewModel ParagraphGroupSettings
        {
            get
            {
                return new DisplayUnitTextViewModel()
                {
                    ShowChapter = !options.SumChapter,
                    ShowDivision = false,
                    ShowParagraph = true
                };
            }
        }

        public IChapterAndDivisionSumaryOptions options { get; set; }
    }
}
