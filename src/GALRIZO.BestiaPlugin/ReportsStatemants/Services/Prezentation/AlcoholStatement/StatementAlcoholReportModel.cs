/*
 * Alcohol report result: an ordered row list plus one summary row, both created empty so the
 * calculation service can add to them and assign into them directly.
 */
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.AlcoholStatement
{
    public class StatementAlcoholReportModel
    {
        public List<AlcoholRowItemModel> ReportItems { get; set; }
        public AlcoholRowItemModel SummaryValues { get; set; }
        public StatementAlcoholReportModel()
        {
            SummaryValues = new AlcoholRowItemModel();
            ReportItems=new List<AlcoholRowItemModel>();
        }
    }
}
