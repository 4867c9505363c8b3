/*
 * Builds the AlcoholParagraph480 summary model from a list of budget positions.
 */
using GALRIZO.BestiaPlugin.Model;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Alcohol
{
    public interface IAlcoholParagraph480Calulator
    {
        AlcoholParagraph480SummaryModel PrepareParagraf480DataSummary(List<BudgedPosition> positions);
    }
}
