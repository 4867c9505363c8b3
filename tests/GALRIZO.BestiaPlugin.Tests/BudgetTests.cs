using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Models;
using GALRIZO.BestiaPlugin.ReportsBudged.Service.ReportFactory;
using GALRIZO.BestiaPlugin.Service;
using Xunit;

namespace GALRIZO.BestiaPlugin.Tests
{
    public class BudgetTests
    {
        private readonly EditorHost editor;

        public BudgetTests()
        {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("pl-PL");
            editor = new EditorHost().Install();
            new Plugin();
        }

        private static string Data(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);

        [Fact]
        public void IncomeReportGoesIntoTheEditor()
        {
            var importer = new BudgedImporter();
            var model = importer.GetImportedAndProcesedModel(Data("budzet.xml"), new System.Collections.Generic.List<Model.Config.ParagrafGroupMappingItem>());
            Assert.True(model.ValidatinResult.IsValid, model.ValidatinResult.Message);
            var positions = importer.GetFilteredBugedPositionsForSingleReport(BudgedReportSingleMode.Income, model.Positions);
            var part = new CreatorReportPart(new Forms.GenerateReportFormOptionsIncome { ShowChapterColumn = true })
            {
                ReportElement = BudgedCreatorReportElement.Income, Generate = true, GenerateAsParagraph = true, ElementNumber = "1",
                GenerateOutputKind = GenerateOutputKind.Paragraph
            };
            part.Positions.AddRange(positions);
            var result = new BudgedReportFactory(editor).GetReportXMLFromReportService(part, new XElement("akapit"));
            using (var paste = new PasteReportToEditorService(editor))
            {
                foreach (var element in result.XmlElements)
                {
                    paste.PasteXmlToLegislatorEditor(element);
                }
            }
            var text = string.Join("\n", editor.Appended.Select(a => a.Content));
            Assert.Contains("Wpływy z podatku od nieruchomości", text);
        }
    }
}
