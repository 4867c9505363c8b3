/*
 * Does the amending-resolution wizard's work that follows its dialogs. Choice builds the wizard's
 * result from the sample budget, one amendment and every option switched on. Unify folds each
 * amendment into the budget with one service and then builds the change summaries for the chosen
 * type. The tests check the package the report service writes, the values the amendment leaves in
 * the budget, the income and expense totals, and the refusal of a repeated amendment or one for
 * another year.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.CommonServices;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Forms.Budged;
using GALRIZO.BestiaPlugin.Model.UnifiedBudged;
using GALRIZO.BestiaPlugin.Model.UnifiedBudged.ReportModel;
using GALRIZO.BestiaPlugin.Model.ZipxXML;
using GALRIZO.BestiaPlugin.ReportsBudged.UnifiedBudgetServices;
using GALRIZO.BestiaPlugin.Service;
using Xunit;

namespace GALRIZO.BestiaPlugin.Tests
{
    /// <summary>
    /// The amending budget resolution ("Utwórz uchwałę zmieniającą budżet") behind its key check: the budget resolution
    /// and its amendment unified, the act made in the editor with the amendment's text, the income and expense changes
    /// as worksheets and the unified budget kept in the package; as the wizard does it after its two dialogs.
    /// </summary>
    public class UnifiedBudgetTests : PluginTestBase
    {
        /// <summary>
        /// Both listed task kinds are chosen in the income and the expense options.
        /// </summary>
        private static readonly TaskKind[] Kinds = { TaskKind.Wlasne, TaskKind.Zlecone };

        /// <summary>
        /// Each call loads the documents from file again, so a test can change the source or the
        /// amendment without touching another test's data.
        /// </summary>
        private static ActionCreateUnifiedBudgetFromScratchWizardFormResult Choice(ActionCreateUnifiedBudgetFromScratchWizardFormResultType type) =>
            new ActionCreateUnifiedBudgetFromScratchWizardFormResult
            {
                Source = PlanningDocument.LoadFile(Data("budzet.xml")),
                Amendings = new[] { PlanningDocument.LoadFile(Data("zmiana.xml")) },
                Type = type,
                Options = new UnifiedBudgetCreatorOptionsWizardFormResult
                {
                    BudgedTextChecked = true, GainingsChecked = true, ExpensesChecked = true,
                    GainingsOptions = new GenerateReportFormOptionsIncome { ChoosenTaskKind = Kinds.ToList(), ShowChapterColumn = true, GroupByTaskKindAndParagraphGroupType = true },
                    ExpensesOptions = new GenerateReportFormOptionsExpense { ChoosenTaskKind = Kinds.ToList(), ShowParagraphColumn = true, GroupByTaskKindAndParagraphGroupType = true, ReportFormatVertical = true }
                }
            };

        /// <summary>
        /// Source is replaced by each UnifyBudget result, so amendments apply in array order on top
        /// of one another. The summaries are built once, after the last amendment, by the same
        /// service that did the unifying.
        /// </summary>
        private static UnifiedBudgetService Unify(ActionCreateUnifiedBudgetFromScratchWizardFormResult result)
        {
            var service = new UnifiedBudgetService();
            foreach (var amending in result.Amendings)
            {
                result.Source = service.UnifyBudget(result.Source, amending);
            }
            service.CreateUnifySummaryAttachments(result.Type);
            return service;
        }

        [Fact]
        public void WizardMakesTheAmendingResolution()
        {
            var result = Choice(ActionCreateUnifiedBudgetFromScratchWizardFormResultType.Last);
            // The budget is unified before the package exists. The package then gets the unified
            // budget as a custom file, and only after that does the report service write the
            // worksheets and the act into it.
            Unify(result);
            var metric = new MetricCreatorFormResponse
            {
                LegalActMetric = new LegalActMetric
                {
                    ActType = Model.LegalActType.uchwala, ActNumber = "XXIV/150/2026", LegalActDate = new DateTime(2026, 3, 26),
                    Title = "w sprawie zmian w budżecie gminy na rok 2026", LegalActAutor = Editor.GetAuthors().First()
                }
            };
            string zipx = Path.Combine(Folder, "zmiana.zipx");
            Editor.CreateDocument(zipx, "uchwala", metric.LegalActMetric.LegalActAutor, metric.LegalActMetric.ActNumber, metric.LegalActMetric.LegalActDate, metric.LegalActMetric.Title);
            Editor.AppendCustomFile(zipx, "UnifiedBudget.xml", result.Source.GetXmlData());
            new UnifiedBudgetReportService().Execute(result, metric, zipx);
            Editor.LoadZipxFile(zipx);

            // The package must hold two worksheets, the act's content and the kept unified budget,
            // and its parts list must name the second worksheet.
            var files = Entries(zipx);
            Assert.Contains("Zalacznik1.lws", files);
            Assert.Contains("Zalacznik2.lws", files);
            Assert.Contains("Content/LegalAct.dat", files);
            Assert.Contains("Custom/UnifiedBudget.xml", files);
            var act = Text(Encoding.UTF8.GetString(Editor.GetFile(zipx, "akt.xml")));
            Assert.Contains("Na podstawie art. 18 ust. 2 pkt. 4", act);                      // the legal basis of the act's skeleton
            Assert.Contains("Rada Gminy Przykładowo", act);
            Assert.Contains("Zmniejsza się plan dochodów budżetu o kwotę", act);
            // Text joins the text pieces with '|', so this check requires 38 000,00 zł to be the
            // very next piece after the sentence.
            Assert.Contains("Zmniejsza się plan dochodów budżetu o kwotę|38 000,00 zł", act);
            Assert.Contains("Zmniejsza się plan wydatków budżetu o kwotę", act);
            Assert.Contains("-60 000,00 zł", act);                                           // capital expenditure
            var parts = Encoding.UTF8.GetString(Editor.GetFile(zipx, "Properties/internal.xml"));
            Assert.Contains("<FileName>Zalacznik2.lws</FileName>", parts);
        }

        [Fact]
        public void ChangesOfTheAmendmentGoIntoTheBudget()
        {
            var result = Choice(ActionCreateUnifiedBudgetFromScratchWizardFormResultType.Last);
            Unify(result);
            var income = result.Source.Document.Attachments.Gainings.Positions;
            // Chapter 75601 paragraph 001: the amendment's +50 000 takes it from 2 500 000 to 2
            // 550 000.
            var pit = income.Single(p => p.Chapter.Value == "75601" && p.Paragraph.Value == "001");
            Assert.Equal(2500000m, pit.Changes.FinalValueBefore);
            Assert.Equal(2550000m, pit.Changes.FinalValueAfter);
            // A chapter the budget does not have arrives from the amendment with 0 as its own
            // value and 12 000 after the change. The changes list holds exactly one document.
            var added = income.Single(p => p.Chapter.Value == "85215");
            Assert.Equal(0m, added.Value.DecimalValue);
            Assert.Equal(12000m, added.Changes.FinalValueAfter);
            Assert.Single(result.Source.Document.Changes.Documents);
        }

        [Fact]
        public void PositionWithoutTaskKindCountsOnceInTheTotals()
        {
            var result = Choice(ActionCreateUnifiedBudgetFromScratchWizardFormResultType.Last);
            // Kind is cleared on one income and one expense change. Each must still count once, so
            // after minus before is -38 000 for both the income total and the expense total.
            result.Amendings[0].Document.Attachments.Gainings.Positions[0].Kind = null;         // 75601 001: +50 000
            result.Amendings[0].Document.Attachments.Expenses.Positions[1].Kind = null;         // 80101 426: +30 000
            Unify(result);
            var income = new GainingsTable(new ParagraphGroupService(), result.Type, result.Source, result.Options.GainingsOptions);
            income.Sum();
            var expenses = new ExpensesTable(new ParagraphGroupService(), result.Type, result.Source, result.Options.ExpensesOptions);
            expenses.Sum();
            Assert.Equal(-38000m, income.Summary.AfterValue - income.Summary.BeforeValue);
            Assert.Equal(-38000m, expenses.SummaryRow.Column5.AfterValue - expenses.SummaryRow.Column5.BeforeValue);
        }

        [Fact]
        public void SameAmendmentTwiceIsRefused()
        {
            var result = Choice(ActionCreateUnifiedBudgetFromScratchWizardFormResultType.All);
            Unify(result);
            // The same amendment is given again to a new service instance, on top of the source
            // that already contains it.
            var error = Assert.Throws<Exception>(() => new UnifiedBudgetService().UnifyBudget(result.Source, PlanningDocument.LoadFile(Data("zmiana.xml"))));
            Assert.Equal("Zmiany z tego dokumentu zostały już dodane!", error.Message);
        }

        [Fact]
        public void AmendmentOfAnotherYearIsRefused()
        {
            var amendment = PlanningDocument.LoadFile(Data("zmiana.xml"));
            // Only the header's budget year differs from the sample amendment.
            amendment.Document.Header.BudgedYear.Value = "2027";
            var error = Assert.Throws<Exception>(() => new UnifiedBudgetService().UnifyBudget(PlanningDocument.LoadFile(Data("budzet.xml")), amendment));
            Assert.Equal("Wskazana zmiana nie dotyczy aktu źródłowego!", error.Message);
        }
    }
}
