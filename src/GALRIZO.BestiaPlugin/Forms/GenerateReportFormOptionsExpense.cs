/*
 * Holds the choices for an expense report: the paragraph column, the task kinds to include, hiding
 * zero-value groups, grouping, and orientation. ChoosenTaskKind starts as an empty list, and its
 * setter stores whatever it is given, including null.
 */
using System.Collections.Generic;
using GALRIZO.BestiaPlugin.Enums;
namespace GALRIZO.BestiaPlugin.Forms
{
    public class GenerateReportFormOptionsExpense : IGenerateReportFormOptionsExpense, IGenerateReportTaskKindFormOptions
    {
        public bool ShowParagraphColumn { get; set; }

        private List<TaskKind> choosenTaskKind = new List<TaskKind>();
        public List<TaskKind> ChoosenTaskKind
        {
            get { return this.choosenTaskKind; }
            set { this.choosenTaskKind = value; }
        }

        public bool NotShowGroupsWithValueZero { get; set; }

        public bool GroupByTaskKindAndParagraphGroupType { get; set; }

        public bool ReportFormatVertical { get; set; }
    }
}
