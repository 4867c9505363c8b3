/*
 * Flags for which code cells a table row fills; a false flag leaves that cell empty.
 */
namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ModelCommonView
{
    public class DisplayUnitTextViewModel
    {
        public bool ShowChapter { get; set; }
        public bool ShowParagraph { get; set; }
        public bool ShowDivision { get; set; }
    }
}
