/*
 * Builds the assigned-task report as an XElement from the budget positions given to the
 * constructor, after first checking that those positions carry full classification. The settings
 * object picks the layout: either an income report and an expense report stacked in one div, or a
 * single combined report. The positions list is stored once and read by every method, so it must
 * be complete before GetReport is called.
 */
using GALRIZO.BestiaPlugin.Controls.Reports;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.ReportsBudged.Service.AssignedTaskReport;
using GALRIZO.BestiaPlugin.ReportsBudged.Service.ExpenseReports.Vertical;
using GALRIZO.BestiaPlugin.ReportsBudged.Service.IncomeReports;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Service.AssignedTaskReport
{
    public class ReportServiceTaskAssignedVariants
    {


        /// <summary>
        /// Shared by validation, by both filters and by variant II. It is never copied, so later
        /// changes to the caller's list show up in the report.
        /// </summary>
        List<BudgedPosition> Positions;
        public ReportServiceTaskAssignedVariants(List<BudgedPosition> positions)
        {
            Positions = positions;
        }
        public XElement GetReport(object reportSettings)
        {
            // Any object that does not implement IReportTaskAssignedConfigurationSettings stops
            // the call here, before validation or any output is built.
            if (reportSettings is not IReportTaskAssignedConfigurationSettings settings)
            {
                throw new ArgumentException("Nie przekazano odpowiedniego typu konfiugracji raportu zadania zlecone");
            }
            // Runs before the branch, so both variants reject positions that lack full
            // classification, including variant II, which never reads the settings.
            ValidatePositions(Positions);

            // The separate-reports variant writes the income report, then a line break, then the expense
            // report, each built from filtered positions. Every other version goes to variant II
            // with all positions.
            if (settings.ReportVersion == ReportConfigTaskAsignedVersion.Variant_ReportIncame_ReportExpense)
            {
                XElement div = new("div");

                // Each sub-report gets its own filtered list. A position whose AttachmentType
                // matches neither filter appears in no part of this variant.
                ReportServiceIncomeTaskAssigned reportIncomes = new(GetIncomePositions());
                div.Add(reportIncomes.GenerateReportForTaskAssignedHTML(settings));
                div.Add(HtmlGeneratorCommonHelper.GetLineBreakElement());

                ExpenseReportVerticalServiceTaskAssigned reportExpenses = new(GetExpensePositions());
                div.Add(reportExpenses.GetReportHtmlTaskAssigned(settings.NotShowGroupsWithValueZero));
                return div;

            }
            else
            {
                ReportServiceTaskAssignedVariantII reportTaskAssignedVariantII = new(Positions);
                return reportTaskAssignedVariantII.GetHtmlReportWithTitle();

            }
        }

        private void ValidatePositions(List<BudgedPosition> positions)
        {
            // Both checks must pass. If either helper returns false, the whole report fails with
            // an exception instead of leaving out a column.
            bool showParagraph = ServiceReportDataHelper.This.IsParagraphColumnShouldBeVisible(positions, true);
            if (!ServiceReportDataHelper.This.IsChapterColumnShouldBeVisible(positions, true) || !showParagraph)
            {
                throw new Exception("Plik xml uchwały ma nieprawidłową strukturę. Wymagane jest aby wszystkie pozycje XML zawierały działy, rozdziały i paragrafy");
            }
        }

        private List<BudgedPosition> GetExpensePositions()
        {
            // Keeps the two expense attachment types, Wydatki and the assigned-task expense plan.
            // The income filter below keeps the matching two income types.
            return Positions.Where(pos => pos.AttachmentType == AttachmentType.Wydatki || pos.AttachmentType == AttachmentType.PlanFinansowyWydatkowNaZadaniaZlecone).ToList();
        }

        private List<BudgedPosition> GetIncomePositions()
        {
            return Positions.Where(pos => pos.AttachmentType == AttachmentType.Dochody || pos.AttachmentType == AttachmentType.PlanFinansowyDochodowNaZadaniaZlecone).ToList();
        }
    }
}
