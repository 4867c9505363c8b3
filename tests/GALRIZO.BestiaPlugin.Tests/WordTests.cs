using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.ReportsWPF.Models.Options;
using GALRIZO.BestiaPlugin.ReportsWPF.Services;
using GALRIZO.BestiaPlugin.WordAddIn;
using GALRIZO.BestiaPlugin.WordAddIn.Services;
using GALRIZO.BestiaPlugin.WordAddIn.Services.WpfServices;
using Xunit;

namespace GALRIZO.BestiaPlugin.Tests
{
    /// <summary>
    /// The Word add-in "Finanse Publiczne" (083): its ribbon pressed in the Word host, and the multi-year forecast's
    /// reports for Word made behind the add-in's Legislator licence check (which always refuses) and put into the
    /// document of the Word host as the add-in puts them.
    /// </summary>
    public class WordTests : PluginTestBase
    {
        private static string Bin(string file) => Path.GetFullPath(Path.Combine(TestFolder, "..", "..", "..", "..", "bin", file));

        /// <summary>
        /// WordHost with the add-in: presses the buttons, answers the dialogs with Cancel, prints what they say.
        /// </summary>
        private string PressInWord(params string[] buttons)
        {
            string home = Path.Combine(Folder, "word");
            Directory.CreateDirectory(home);
            var start = new ProcessStartInfo("mono", string.Join(" ", new[] { $"\"{Bin("WordHost.exe")}\"", "--addin", $"\"{Bin("GALRIZO.BestiaPlugin.WordAddIn.dll")}\"", "--answer", "cancel" }
                .Concat(buttons.SelectMany(b => new[] { "--press", b })).Concat(new[] { "--save", $"\"{Path.Combine(home, "out.docx")}\"" })))
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = home
            };
            start.EnvironmentVariables["HOME"] = home;
            using (var word = Process.Start(start))
            {
                string output = word.StandardOutput.ReadToEnd() + word.StandardError.ReadToEnd();
                Assert.True(word.WaitForExit(120000), output);
                Assert.True(word.ExitCode == 0, output);
                return output;
            }
        }

        [Fact]
        public void ForecastReportsInWordStopAtTheLegislatorLicence()
        {
            string output = PressInWord("WpfSingleRaport", "WpfWizard");
            const string refused = "okno: Finanse Publiczne: Brak licencja na program Legislator. Uruchom VELVENEX Legislator i sprawdź ustawienia w zakładce 'Opcje'.";
            Assert.Equal(2, output.Split('\n').Count(l => l.Trim() == refused));
        }

        [Fact]
        public void BudgetReportsInWordStartWithTheirFile()
        {
            string output = PressInWord("btnSelectBudgedReport", "btnBudgedCreator", "btnBudgedStatementCreator", "btnSelectStatementReport");
            Assert.Equal(4, output.Split('\n').Count(l => l.StartsWith("okno: Wybierz plik xml")));
        }

        /// <summary>
        /// The forecast file and the options as the add-in's source services hand them on after their dialogs.
        /// </summary>
        private sealed class ChosenForecast : IWpfWordWReportSourceService
        {
            private readonly string file;
            public ChosenForecast(string file) { this.file = file; }

            public WpfDataSourceModel GetOptionsWizzardReport()
            {
                var source = new WpfReportDataSourceService(new ForecastAndVentures()).GetReportSource(file);
                source.UserOptions.ClientApplication = ClientApplication.Magic;
                return source;
            }
        }

        private sealed class ForecastAndVentures : IWpfOptionsService
        {
            public WpfReportOptions GetUserOptions(PlaningDocumentModel documentModel)
            {
                var options = new WpfReportOptions(documentModel);
                options.WpfForecast.ShowInRaport = true;
                options.ProjectWpf.ShowInRaport = true;
                return options;
            }
        }

        [Fact]
        public void ForecastWizardForWordWritesTheResolutionsPartsIntoTheDocument()
        {
            var parts = new WpfWordAdinWizardReportService(new ChosenForecast(Data("wpf.xml")), true).GenerateRaportsPartsToFiles();
            Assert.EndsWith(".rtf", parts.First().FullPath);                                       // the resolution's text
            Assert.Contains("Uchwala sie wieloletnia prognoze", File.ReadAllText(parts.First().FullPath));
            Assert.EndsWith(".rtf", parts.Last().FullPath);                                        // the explanations
            Assert.True(parts.Last().InsertPageBreak);
            var tables = parts.Skip(1).Take(parts.Count - 2).ToList();
            Assert.NotEmpty(tables);
            Assert.All(tables, t => Assert.True(t.IsLanscapce));
            string html = Text(string.Concat(tables.Select(t => File.ReadAllText(t.FullPath))));
            Assert.Contains("10 800 000,00", html);                                              // income of 2026
            Assert.Contains("Przebudowa drogi gminnej w Przykładowie", html);                     // a venture
            Assert.Contains("Załącznik Nr 1", html);                                              // headers in the wizard

            // the parts into the document, as the add-in's wizard in the Word host puts them (RTF and HTML files)
            var word = new WordHost.HostForm();
            try
            {
                word.LoadAddIn(typeof(ThisAddIn).Assembly.Location);
                word.OpenDocument(null);
                var document = new BestiaWordDocumentManager(((ThisAddIn)word.AddIn).Document);
                document.CreateNewDocumenttIfCurentDocumentHasText();
                parts.ForEach(document.AddReportToWord);
                var inWord = word.App.ActiveDocument;
                string text = inWord.Content.Text.Replace((char)160, (char)32);
                Assert.Contains("Uchwala sie wieloletnia prognoze", text);
                Assert.Contains("10 800 000,00", text);
                Assert.Contains("Przebudowa drogi gminnej w Przykładowie", text);
                Assert.True(inWord.Tables.Count >= tables.Count);                                  // the HTML tables as tables
                int index = text.IndexOf("Dochody ogółem X", StringComparison.Ordinal) + "Dochody ogółem ".Length;
                Assert.Equal(1, inWord.Range(index, index + 1).Font.Superscript);                  // the upper index
            }
            finally
            {
                word.ShutdownAddIn();
                word.Dispose();
            }
        }

        [Fact]
        public void SingleBudgetReportGoesIntoTheWordDocument()
        {
            // the income report as BudgedSingleReportService makes it once the key check lets it through
            var importer = new GALRIZO.BestiaPlugin.Service.BudgedImporter();
            var model = importer.GetImportedAndProcesedModel(Data("budzet.xml"), new System.Collections.Generic.List<GALRIZO.BestiaPlugin.Model.Config.ParagrafGroupMappingItem>());
            var positions = importer.GetFilteredBugedPositionsForSingleReport(GALRIZO.BestiaPlugin.Enums.BudgedReportSingleMode.Income, model.Positions);
            var report = new GALRIZO.BestiaPlugin.Service.ReportGeneratorSingleModeService(positions);
            string html = report.GetReport(GALRIZO.BestiaPlugin.Enums.BudgedReportSingleMode.Income, new GALRIZO.BestiaPlugin.Forms.GenerateReportFormOptionsIncome { ShowChapterColumn = true });

            // into the document of Word, as the add-in's ReportManager puts it
            var inWord = new Microsoft.Office.Interop.Word.Application().Documents.Add();
            new BestiaWordDocumentManager(inWord).AddReportToWord(html, report.IsLandscape);
            string text = inWord.Content.Text.Replace((char)160, (char)32);
            Assert.Contains("Wpływy z podatku od nieruchomości", text);
            Assert.Contains("1 200 000,00", text);
            Assert.True(inWord.Tables.Count >= 1);
        }

        [Fact]
        public void SingleForecastReportForWordHasOnlyTheTables()
        {
            var parts = new WpfWordAdinWizardReportService(new ChosenForecast(Data("wpf.xml"))).GenerateRaportsPartsToFiles();
            Assert.All(parts, p => Assert.False(p.FullPath.EndsWith(".rtf")));
            Assert.False(parts.First().InsertPageBreak);
            Assert.All(parts.Skip(1), p => Assert.True(p.InsertPageBreak));
        }
    }
}
