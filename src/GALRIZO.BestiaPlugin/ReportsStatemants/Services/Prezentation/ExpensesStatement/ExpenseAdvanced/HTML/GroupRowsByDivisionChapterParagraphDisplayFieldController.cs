/*
 * Supplies display settings for the three levels of the expense table. Each property turns on
 * exactly one of the division, chapter and paragraph code columns and turns off the other two. The
 * row generator receives one of these for each row, so a chapter row shows only its chapter code.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ModelCommonView;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ExpensesStatement.ExpenseAdvanced.HTML
{
    public class GroupRowsByDivisionChapterParagraphDisplayFieldController
    {
        public DisplayUnitTextViewModel ChapterGroupSettings
        {
            // Every access builds a new settings object, so a caller that changes the returned
            // instance does not affect later rows.
            get
            {
                DisplayUnitTextViewModel displaySettings = new DisplayUnitTextViewModel()
                {
                    ShowChapter = true,
                    ShowDivision = false,
                    ShowParagraph = false
                };
                return displaySettings;
            }
        }

        public DisplayUnitTextViewModel DivisionGroupSettings
        {
            get
            {
                DisplayUnitTextViewModel displaySettings = new DisplayUnitTextViewModel()
                {
                    ShowDivision = true,
                    ShowChapter = false,
                    ShowParagraph = false
                };
                return displaySettings;
            }
        }

        public DisplayUnitTextViewModel ParagraphGroupSettings
        {
            get
            {
                DisplayUnitTextViewModel displaySettings = new DisplayUnitTextViewModel()
                {
                    ShowChapter = false,
                    ShowDivision = false,
                    ShowParagraph = true
                };
                return displaySettings;
            }
        }
    }
}
