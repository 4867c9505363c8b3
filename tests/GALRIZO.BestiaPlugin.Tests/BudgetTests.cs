/*
 * Tests that each single report of the budget resolution ends up as text in the editor's document.
 * Every editor test goes through SingleReport, which makes a report for one mode from a Besti@
 * file and returns the document text that the checks then search. Editor, Data, Folder and
 * DocumentText come from PluginTestBase. HorizontalExpenseReportStaysHtmlAfterItsXml works on the
 * report service alone and never touches the editor. CapitalTaskWithoutAParagraphStaysInTheReport
 * gives SingleReport an edited copy of the budget file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Controls.Reports;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.Model.Config;
using GALRIZO.BestiaPlugin.ReportsBudged.Service.ReportFactory;
using GALRIZO.BestiaPlugin.Service;
using Xunit;

namespace GALRIZO.BestiaPlugin.Tests
{
    /// <summary>
    /// The budget resolution's single reports, made the way the action "Uchwała budżetowa" makes them once the key
    /// check lets it through: the Besti@ file imported, the positions of the report, the report's XML (or else its
    /// HTML) pasted into the editor's document.
    /// </summary>
    public class BudgetTests : PluginTestBase
    {
        /// <summary>
        /// The mode chooses the positions and the HTML fallback, the element chooses the report the
        /// factory builds, and settings is the options object for that report. The type of settings
        /// differs from report to report, which is why it is passed as object. The budget argument
        /// goes through Data, but the last test passes a full path under Folder instead of the bare
        /// name.
        /// </summary>
        private string SingleReport(BudgedReportSingleMode mode, BudgedCreatorReportElement element, object settings, string budget = "budzet.xml")
        {
            var importer = new BudgedImporter();
            // An empty mapping list is passed here, whereas BudgetWizardTests passes the
            // configuration's active paragraph options.
            var model = importer.GetImportedAndProcesedModel(Data(budget), new List<ParagrafGroupMappingItem>());
            // The validation message is passed as the failure text, so a rejected import reports
            // its own reason instead of failing later in a text check.
            Assert.True(model.ValidatinResult.IsValid, model.ValidatinResult.Message);
            var positions = importer.GetFilteredBugedPositionsForSingleReport(mode, model.Positions);
            // Without positions for the mode, the text checks would fail with no hint that the
            // filtering was the cause.
            Assert.NotEmpty(positions);
            var part = new CreatorReportPart(settings)
            {
                ReportElement = element, Generate = true, GenerateAsParagraph = true, ElementNumber = "1",
                GenerateOutputKind = GenerateOutputKind.Paragraph
            };
            part.Positions.AddRange(positions);
            // The factory gets an "akapit" element holding a "srodtytul" with the part's
            // description, besides the part itself.
            var result = new BudgedReportFactory(Editor).GetReportXMLFromReportService(part, new XElement("akapit", new XElement("srodtytul", part.ReportElementDescription)));
            using (var paste = new PasteReportToEditorService(Editor))
            {
                // The factory's XML is pasted when it gives at least one element; a null result or
                // an empty list falls back to the HTML report, pasted with its landscape flag.
                if (result != null && result.XmlElements.Count > 0)
                {
                    foreach (var xml in result.XmlElements)
                    {
                        paste.PasteXmlToLegislatorEditor(xml);
                    }
                }
                else
                {
                    var service = new ReportGeneratorSingleModeService(positions);
                    paste.PasteHtmlToEditor(service.GetReport(mode, settings), service.IsLandscape);
                }
            }
            // The text is read only after the using block has disposed the paste service.
            return DocumentText;
        }

        [Fact]
        public void IncomeReportGoesIntoTheEditor()
        {
            // Splitting on CR, LF and vertical tab puts each paragraph and line break on an entry
            // of its own. The empty entries that appear between CR and LF do no harm to Contains.
            var lines = SingleReport(BudgedReportSingleMode.Income, BudgedCreatorReportElement.Income, new GenerateReportFormOptionsIncome { ShowChapterColumn = true })
                .Split('\r', '\n', '\v');
            // the report's title, then each row of its table on a line of its own, the widths of its columns left out
            Assert.Contains("Dochody", lines);
            // The header is tab-separated, and the Rozdział column is present because
            // ShowChapterColumn is set.
            Assert.Contains("Dział\tRozdział\t§\tNazwa\tPlan ogółem", lines);
            // Amounts come out with a space between thousands and a comma before the decimals, and
            // the amount is the last cell of its row.
            Assert.Contains(lines, line => line.Contains("Wpływy z podatku od nieruchomości") && line.EndsWith("\t1 200 000,00"));
            Assert.DoesNotContain(lines, line => line.Contains("36.75"));
        }

        [Fact]
        public void ExpenseReportGoesIntoTheEditor()
        {
            var text = SingleReport(BudgedReportSingleMode.Expense, BudgedCreatorReportElement.Expense, new GenerateReportFormOptionsExpense { ShowParagraphColumn = true, ReportFormatVertical = true });
            Assert.Contains("Oświata i wychowanie", text);
        }

        [Fact]
        public void HorizontalExpenseReportStaysHtmlAfterItsXml()
        {
            var importer = new BudgedImporter();
            var model = importer.GetImportedAndProcesedModel(Data("budzet.xml"), new List<ParagrafGroupMappingItem>());
            var positions = importer.GetFilteredBugedPositionsForSingleReport(BudgedReportSingleMode.Expense, model.Positions);
            var options = new GenerateReportFormOptionsExpense { ShowParagraphColumn = true };
            // Two separate service instances are used, so the first HTML comes from an instance
            // that never made XML.
            var html = new ExpenseReportHorizontalService(positions).GetHtmlReportForOptions(options);
            var service = new ExpenseReportHorizontalService(positions);
            service.GetReportVELVENEX(options);
            // Comparing the texts shows that calling GetReportVELVENEX first does not change what
            // GetHtmlReportForOptions produces later on the same instance.
            Assert.Equal(html.ToString(), service.GetHtmlReportForOptions(options).ToString());
        }

        [Fact]
        public void RevenueAndExpenditureReportGoesIntoTheEditor()
        {
            var text = SingleReport(BudgedReportSingleMode.RevenueExpenditaries, BudgedCreatorReportElement.RevenueExpenditaries, new GenerateReportFormOptionsRevenueAndExpenditaries
            {
                ShowDetails = true, AttachmentToExportList = new List<AttachmentType> { AttachmentType.Przychody, AttachmentType.Rozchody }
            });
            Assert.Contains("1 900 000,00", text);
        }

        [Fact]
        public void AssignedTasksReportGoesIntoTheEditor()
        {
            // The assigned-task mode is paired with the variant II element and a settings object
            // left at its defaults.
            var text = SingleReport(BudgedReportSingleMode.AssignedTaskIncomeExpense, BudgedCreatorReportElement.AssignedTaskVariantII, new ReportTaskAssignedConfigurationSettings());
            Assert.Contains("Świadczenia rodzinne", text);
        }

        [Fact]
        public void AlcoholReportGoesIntoTheEditor()
        {
            var text = SingleReport(BudgedReportSingleMode.AlcolohPrograme, BudgedCreatorReportElement.AlcoholPrograme, new GenerateReportFormOptionsExpense { ShowParagraphColumn = true });
            Assert.Contains("Przeciwdziałanie alkoholizmowi", text);
        }

        [Fact]
        public void CapitalExpendituresReportGoesIntoTheEditor()
        {
            var text = SingleReport(BudgedReportSingleMode.CapitalExpenditures, BudgedCreatorReportElement.CapitalExpenditures, new GenerateReportFormOptionsExpense { ShowParagraphColumn = true });
            Assert.Contains("Budowa sieci wodociągowej", text);
        }

        [Fact]
        public void CapitalTaskWithoutAParagraphStaysInTheReport()
        {
            var xml = XElement.Load(Data("budzet.xml"));
            // Single throws unless the data holds exactly one WydatkiInwestycyjne section.
            // Removing Paragraf from its last Pozycja leaves a capital task with no paragraph.
            xml.Descendants("WydatkiInwestycyjne").Single().Elements("Pozycja").Last().Element("Paragraf").Remove();     // Budowa boiska
            string budget = Path.Combine(Folder, "budzet.xml");
            // The edited copy is saved into the test's Folder, so the shared data file stays as it
            // is.
            xml.Save(budget);
            var text = SingleReport(BudgedReportSingleMode.CapitalExpenditures, BudgedCreatorReportElement.CapitalExpenditures, new GenerateReportFormOptionsExpense { ShowParagraphColumn = true }, budget);
            Assert.Contains("Budowa sieci wodociągowej", text);
            // The task whose paragraph was removed must still appear next to the untouched one.
            Assert.Contains("Budowa boiska", text);
        }
    }
}
