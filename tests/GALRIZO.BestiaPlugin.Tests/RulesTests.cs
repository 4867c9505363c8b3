/*
 * Checks the plug-in's reading and budget rules on sample files that are altered for each test. A
 * sample XML is loaded, changed in memory by a lambda, saved in the test's own folder and passed
 * to the statement loader or the budget importer, and the result is then asserted. Statement tests
 * copy a statement element with a new Id and version to see which copies the loader keeps.
 * Importer tests give it a statement or an amendment where a budget resolution is expected. The
 * unification tests chain the budget with two amendments and compare one income row's last-change
 * and all-change summaries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Forms.Budged;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Model.Config;
using GALRIZO.BestiaPlugin.Model.ExpenseModel;
using GALRIZO.BestiaPlugin.Model.UnifiedBudged;
using GALRIZO.BestiaPlugin.ReportsBudged.UnifiedBudgetServices;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services;
using GALRIZO.BestiaPlugin.Service;
using Xunit;

namespace GALRIZO.BestiaPlugin.Tests
{
    /// <summary>
    /// Rules of the reports on files that differ from the sample ones: the versions of statements, the budget file's
    /// kind, the changes of the last amendment against all of them.
    /// </summary>
    public class RulesTests : PluginTestBase
    {
        /// <summary>
        /// Loads a sample from the Data folder beside the test assembly, applies the change and
        /// saves the result under a new GUID name in the test's Folder. The sample itself is never
        /// written, each call gets its own file, and Dispose deletes the whole folder.
        /// </summary>
        private string Changed(string data, Action<XElement> change)
        {
            var xml = XElement.Load(Data(data));
            change(xml);
            string file = Path.Combine(Folder, Guid.NewGuid() + ".xml");
            xml.Save(file);
            return file;
        }

        private static StatementPackage Statements(string file) => new StatementPositionWithUnitLoaderService().GetStatementPackageWithUnits(file);

        /// <summary>
        /// The XElement copy constructor clones the whole subtree, so the copy is a full statement
        /// with only Id, Wersja and, when a trustee is given, DysponentDotacji replaced. The
        /// statement must have Naglowek with Wersja (and DysponentDotacji when a trustee is
        /// passed), or Element returns null and the assignment throws.
        /// </summary>
        private static XElement Copy(XElement statement, string id, string version, string trustee = null)
        {
            var copy = new XElement(statement);
            copy.SetAttributeValue("Id", id);
            copy.Element("Naglowek").Element("Wersja").Value = version;
            if (trustee != null)
            {
                copy.Element("Naglowek").Element("DysponentDotacji").Value = trustee;
            }
            return copy;
        }

        [Fact]
        public void OnlyTheNewestVersionOfAStatementIsRead()
        {
            // Adds version 2 of the single Rb-27s right after the original and changes its first
            // DW value, so both the Id and the amount show which copy the loader kept.
            var package = Statements(Changed("sprawozdanie.xml", xml =>
            {
                var rb27 = xml.Descendants("Rb-27s").Single();
                var newer = Copy(rb27, "RB27V2", "2");
                newer.Descendants("DW").First().Value = "2620000.00";
                rb27.AddAfterSelf(newer);
            }));
            var income = package.Statements.Where(s => s.Name == StatementGroupRB.GroupRB_27s).ToList();
            Assert.Equal("RB27V2", income.Single().Id);
            Assert.Equal(2620000m, income.Single().Positions.First().DW);
        }

        [Fact]
        public void CommissionedTasksKeepTheNewestStatementOfEachTrustee()
        {
            // Adds two Rb-50D copies: version 2 for the same trustee and version 1 for a different
            // trustee. The expected Ids leave out the original, which should give way to version
            // 2, while the other trustee's only statement stays.
            var package = Statements(Changed("sprawozdanie.xml", xml =>
            {
                var rb50 = xml.Descendants("Rb-50D").Single();
                rb50.AddAfterSelf(Copy(rb50, "RB50D-W2", "2"), Copy(rb50, "RB50D-KBW", "1", "Krajowe Biuro Wyborcze"));
            }));
            // Sorting the Ids keeps the assertion independent of the order in which the loader
            // returns statements.
            var ids = package.Statements.Where(s => s.Name == StatementGroupRB.GroupRB_50D).Select(s => s.Id).OrderBy(x => x);
            Assert.Equal(new[] { "RB50D-KBW", "RB50D-W2" }, ids);
        }

        [Fact]
        public void StatementIsNotABudgetResolution()
        {
            var model = new BudgedImporter().GetImportedAndProcesedModel(Data("sprawozdanie.xml"), new List<ParagrafGroupMappingItem>());
            Assert.False(model.ValidatinResult.IsValid);
            Assert.Equal("Dokument XML nie jest uchwałą budżetową, brakuje elementu DokumentPlanistyczny", model.ValidatinResult.Message);
        }

        [Fact]
        public void AmendmentIsNotTheSourceOfTheBudgetsReports()
        {
            var model = new BudgedImporter().GetImportedAndProcesedModel(Data("zmiana.xml"), new List<ParagrafGroupMappingItem>());
            Assert.False(model.ValidatinResult.IsValid);
            Assert.Equal("Uchwała budżetowa, o kategorii Uchwała Zmieniająca nie jest obsługiwana przez ten dodatek", model.ValidatinResult.Message);
            // The amendment is refused as a source, yet its positions are still read. Callers must
            // therefore check ValidatinResult instead of relying on an empty model.
            Assert.NotEmpty(model.Positions);                     // read all the same
        }

        [Fact]
        public void SharePurchaseIsNotCountedAsAnInvestment()
        {
            // A paragraph 601 position in group M2ZAU: the column 17 rule for M2ZAU takes it, and
            // the column 15 rule does not.
            var shares = new BudgedPosition { Group = "M2ZAU", SymbolParagraph = "601", BudgetYear = 2026 };

            Assert.False(new RuleColumn15_M1IUZ_M1IWL { BudgetYear = 2026 }.IsPositionInGroup(shares));
            Assert.True(new RuleColumn17_M2ZAU { BudgetYear = 2026 }.IsPositionInGroup(shares));
        }

        /// <summary>
        /// Unifies the budget with the sample amendment, then with a second amendment built from
        /// the same file. The second one gets its own ConstId and a later effective date, keeps
        /// only its first income position (75601/001) set to 5 000, and has no expenses. Summaries
        /// for the given type are then built, and the 75601/001 summary row is returned.
        /// </summary>
        private static DocumentChangeGroupedPosition IncomeTaxAfterTwoAmendments(ActionCreateUnifiedBudgetFromScratchWizardFormResultType type)
        {
            var second = PlanningDocument.LoadFile(Data("zmiana.xml"));
            second.Document.ConstId = "UZ-2026-5";
            second.Document.Header.EffectiveDate.Value = "2026-05-28";
            second.Document.Attachments.Gainings.Positions = second.Document.Attachments.Gainings.Positions.Take(1).ToArray();
            second.Document.Attachments.Gainings.Positions[0].Value = new CurrencyElement(5000m);
            second.Document.Attachments.Expenses = null;

            // One service instance does both unifications and the summary call.
            // CreateUnifySummaryAttachments receives no budget, so it works on what this instance
            // has unified.
            var service = new UnifiedBudgetService();
            var budget = service.UnifyBudget(PlanningDocument.LoadFile(Data("budzet.xml")), PlanningDocument.LoadFile(Data("zmiana.xml")));
            budget = service.UnifyBudget(budget, second);
            service.CreateUnifySummaryAttachments(type);
            return budget.Document.Changes.GainingsSummaryPositions.Positions.Single(p => p.Chapter.Value == "75601" && p.Paragraph.Value == "001");
        }

        [Fact]
        public void LastChangeShowsOnlyTheLastAmendmentsChange()
        {
            // Last: the value before is the one after the first amendment (2 500 000 + 50 000 = 2
            // 550 000). The change is only the second amendment's 5 000, which gives 2 555 000
            // after.
            var tax = IncomeTaxAfterTwoAmendments(ActionCreateUnifiedBudgetFromScratchWizardFormResultType.Last);
            Assert.Equal(2550000m, tax.ValueBefore.DecimalValue);
            Assert.Equal(5000m, tax.Value.DecimalValue);
            Assert.Equal(2555000m, tax.ValueAfter.DecimalValue);
            Assert.True(tax.ModifiedByLastAmendingDocument);
        }

        [Fact]
        public void AllChangesShowTheChangesOfEveryAmendment()
        {
            // All: the value before is the budget's own 2 500 000, and the change adds both
            // amendments, 50 000 + 5 000 = 55 000, which reaches the same 2 555 000.
            var tax = IncomeTaxAfterTwoAmendments(ActionCreateUnifiedBudgetFromScratchWizardFormResultType.All);
            Assert.Equal(2500000m, tax.ValueBefore.DecimalValue);
            Assert.Equal(55000m, tax.Value.DecimalValue);
            Assert.Equal(2555000m, tax.ValueAfter.DecimalValue);
        }
    }
}
