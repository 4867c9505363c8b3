/*
 * Renders single statement reports from the sample statement package, pastes them into the
 * editor's open act and checks the document text for an expected amount. SingleReport loads the
 * package, takes a generator for the mode from the factory, builds HTML with that mode's
 * configuration and pastes it through a disposable paste service that is told whether the
 * generator wants a landscape page. The round-trip test then saves the act and reopens it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.Model.Config;
using GALRIZO.BestiaPlugin.Model.ZipxXML;
using GALRIZO.BestiaPlugin.ReportsStatemants;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.VELVENEX;
using GALRIZO.BestiaPlugin.Service;
using Xunit;

namespace GALRIZO.BestiaPlugin.Tests
{
    /// <summary>
    /// The budget execution statement's reports behind the key check: the single reports of the action
    /// "Sprawozdanie z budżetu" pasted into the editor, and the statement wizard's act.
    /// </summary>
    public class StatementTests : PluginTestBase
    {
        /// <summary>
        /// Uses a new options collection when none is given. The text it returns has Polish number
        /// formats from the base class's pl-PL culture, and DocumentText turns non-breaking spaces
        /// into plain spaces.
        /// </summary>
        private string SingleReport(StatementReportSingleMode mode, StOptionsCollection options = null)
        {
            var package = new StatementPositionWithUnitLoaderService().GetStatementPackageWithUnits(Data("sprawozdanie.xml"));
            options = options ?? new StOptionsCollection();
            var generator = StatementSingleReportFactory.GetGenerator(mode, options, new List<ParagrafGroupMappingItem>());
            var report = generator.GetHtmlReportDefaultTitle(package, options.GetStatementConfigForSingleRaport(mode));
            using (var paste = new PasteReportToEditorService(Editor))
            {
                paste.PasteHtmlToEditor(report.ToString(), generator.IsLandscape);
            }
            return DocumentText;
        }

        /// <summary>
        /// Each mode must show one amount from the sample statement, written with a space between
        /// thousands and a decimal comma.
        /// </summary>
        [Theory]
        [InlineData(StatementReportSingleMode.Income, "2 610 000,00")]
        [InlineData(StatementReportSingleMode.IncomeCommissioned, "1 490 000,00")]
        [InlineData(StatementReportSingleMode.Expense, "2 098 000,00")]
        [InlineData(StatementReportSingleMode.ExpenseV2, "2 098 000,00")]
        [InlineData(StatementReportSingleMode.CapitalExpenditures, "1 210 000,00")]
        [InlineData(StatementReportSingleMode.ExpenditariesAndRevenue, "1 900 000,00")]
        [InlineData(StatementReportSingleMode.AlcolohPrograme, "58 000,00")]
        [InlineData(StatementReportSingleMode.BudgedState, "10 669 000,00")]
        [InlineData(StatementReportSingleMode.ExpenseCommissioned, "1 442 000,00")]
        [InlineData(StatementReportSingleMode.Grants, "1 490 000,00")]
        public void StatementReportGoesIntoTheEditor(StatementReportSingleMode mode, string amount)
        {
            Assert.Contains(amount, SingleReport(mode));
        }

        [Fact]
        public void DocumentWithAStatementReportOnALandscapePageSavesAndReopens()
        {
            // The test takes a form feed in the editor's text as the mark of the landscape page.
            // Both the form feed and the amount must still be there after the act is saved and
            // reopened.
            Assert.Contains("\f", SingleReport(StatementReportSingleMode.Income));
            var editor = VELVENEX.UI.Forms.MainForm.Current.ActiveEditor;

            // Saving must report success before the same file is opened again in the active
            // editor.
            Assert.True(editor.Save(true, false));
            editor.OpenFile(editor.FileName);

            Assert.Contains("\f", DocumentText);
            Assert.Contains("2 610 000,00", DocumentText);
        }
    }
}
