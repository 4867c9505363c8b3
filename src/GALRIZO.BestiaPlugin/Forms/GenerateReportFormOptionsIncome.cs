using System.Collections.Generic;
using GALRIZO.BestiaPlugin.Enums;

namespace GALRIZO.BestiaPlugin.Forms
{
    /// <summary>
    /// Opcje raportu dochodów; lista rodzajów zadań zaczyna się pusta.
    /// </summary>
    public class GenerateReportFormOptionsIncome : IGenerateRaportFormOptonsIncome
    {
        public List<TaskKind> ChoosenTaskKind { get; set; } = new List<TaskKind>();

        public bool ShowChapterColumn { get; set; }

        public bool GroupByTaskKindAndParagraphGroupType { get; set; }

        public bool NotShowChapterSummaryForValueZero { get; set; }
    }
}
