/*
 * Carries the values of one report table row, namely chapter, division, paragraph, description and
 * amounts, along with column format options and a flag for showing the paragraph.
 */
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.Model
{
    public class ReportRecordArguments
    {
        /// <summary>
        /// Backing fields hold what each property returns until it is set: false, a new
        /// TableColumnFormatOptions, and empty strings rather than null.
        /// </summary>
        bool showParagraph = false;
        TableColumnFormatOptions groupFormat = new TableColumnFormatOptions();
        string chapter = string.Empty;
        string division = string.Empty;
        string paragraph = string.Empty;
        string description = string.Empty;
        string incomeValue = string.Empty;
        string expenseValue = string.Empty;
        string currentValue = string.Empty;
        string assetValue = string.Empty;
        public ReportRecordArguments()
        {
            AmountFormat = new TableColumnFormatOptions();
        }
        public bool ShowParagraph { get => showParagraph; set => showParagraph = value; }
        public TableColumnFormatOptions GroupFormat { get => groupFormat; set => groupFormat = value; }
        public TableColumnFormatOptions AmountFormat { get => groupFormat; set => groupFormat = value; }
        public string Description { get => description; set => description = value; }
        public string Chapter { get => chapter; set => chapter = value; }
        public string Paragraph { get => paragraph; set => paragraph = value; }
        public string IncomeValue { get => incomeValue; set => incomeValue = value; }
        public string ExpenseValue { get => expenseValue; set => expenseValue = value; }
        public string CurrentValue { get => currentValue; set => currentValue = value; }
        public string AssetValue { get => assetValue; set => assetValue = value; }
        public string Division { get => division; set => division = value; }
    }

}
