/*
 * Turns a forecast XML file into a report source and checks what the report services make of it.
 * Every test gets its source from Source, which runs WpfReportDataSourceService with
 * ChosenOptions; those options switch on the forecast and the ventures and then let the test
 * change them. Forecast makes an altered copy of the sample file, so each validation case reads
 * its own input. The generation and paste tests check their results through Editor (the zipx
 * package, DocumentText or the footnotes part) rather than only through what the services return.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.ReportsWPF.Services;
using GALRIZO.BestiaPlugin.ReportsWPF.Services.HTMLContentPaster;
using GALRIZO.BestiaPlugin.Service;
using Xunit;

namespace GALRIZO.BestiaPlugin.Tests
{
    /// <summary>
    /// The multi-year financial forecast (WPF) behind the key check: the wizard's resolution with the forecast, the
    /// list of ventures and the explanations as attachments, and the report chooser's tables pasted into the editor.
    /// The options are those the wizard's dialog hands back after OK.
    /// </summary>
    public class WpfTests : PluginTestBase
    {
        /// <summary>
        /// Hands back options with both the forecast and the ventures shown, then applies the
        /// test's change last, so a test can switch one of them off, as the venture tests do with
        /// the forecast.
        /// </summary>
        private sealed class ChosenOptions : IWpfOptionsService
        {
            private readonly Action<WpfReportOptions> choose;
            public ChosenOptions(Action<WpfReportOptions> choose = null) { this.choose = choose; }

            public WpfReportOptions GetUserOptions(PlaningDocumentModel documentModel)
            {
                var options = new WpfReportOptions(documentModel);
                options.WpfForecast.ShowInRaport = true;
                options.ProjectWpf.ShowInRaport = true;
                // choose is optional; when it is null the two settings above are the whole of the
                // options.
                choose?.Invoke(options);
                return options;
            }
        }

        /// <summary>
        /// Each call builds a new options service, so a change made for one test never carries into
        /// another.
        /// </summary>
        private WpfDataSourceModel Source(string file, Action<WpfReportOptions> choose = null) =>
            new WpfReportDataSourceService(new ChosenOptions(choose)).GetReportSource(file);

        /// <summary>
        /// Loads the sample forecast, applies the change and saves the result under a new GUID name
        /// in Folder, so two tests never write to the same input file.
        /// </summary>
        private string Forecast(Action<XElement> change)
        {
            var xml = XElement.Load(Data("wpf.xml"));
            change(xml);
            string file = Path.Combine(Folder, Guid.NewGuid() + ".xml");
            xml.Save(file);
            return file;
        }

        /// <summary>
        /// Removes every Pozycja under any WPF element whose Symbol passes the predicate; a
        /// position without a Symbol reaches the predicate as null, because casting a missing
        /// attribute to string gives null.
        /// </summary>
        private static void RemovePositions(XElement xml, Func<string, bool> symbol) =>
            xml.Descendants("WPF").Elements("Pozycja").Where(p => symbol((string)p.Attribute("Symbol"))).Remove();

        [Fact]
        public void WizardMakesTheForecastResolutionWithItsAttachments()
        {
            var source = Source(Data("wpf.xml"));
            // Validity is asserted first, with its message as the failure text, so a refused file
            // shows why instead of failing later during generation.
            Assert.True(source.ValidatinResult.IsValid, source.ValidatinResult.Message);
            var response = new WPFVelvenexReportPartGeneratorService(new WpFRootDocumentGenerator(Editor), new XmlGeneratorCommonHelper())
                .GenerateVELVENEXReport(source);
            var repository = new BestiaXMLFileRepoService(Editor);
            // The editor builds the zipx from the saved act XML at the temp path. The explanation
            // RTF is then added under the response's attachment name, and the source forecast file
            // is stored in the same package. Reloading the package makes the checks below read
            // what was written to disk.
            string xmlFile = repository.SaveGeneratedLegalActXMLToTempFolder(response.Document);
            string zipx = repository.GetTempSaveFilePath();
            Editor.CreateDocumentBasedOnXmlFile(xmlFile, zipx);
            repository.AddRftAttachmentToZipx(source.DocumentModel.ExplanationRTF, zipx, response.GetAttachmentName());
            repository.SaveBestiaXMLInZipxFile(zipx, Data("wpf.xml"));
            Editor.LoadZipxFile(zipx);

            Assert.Equal(zipx, Editor.GetCurrentDocumentPath());
            Assert.Equal("AttachmentData3.dat", response.GetAttachmentName());
            Assert.Contains("Content/AttachmentData3.dat", Entries(zipx));
            Assert.True(Parts(zipx).Single(x => x.FileName == "AttachmentData3.dat").GenerateSimpleXml);     // listed by the editor, completed by the plug-in
            var act = Text(Encoding.UTF8.GetString(Editor.GetFile(zipx, "akt.xml")));
            Assert.Contains("Rady Gminy Przykładowo", act);
            Assert.Contains("Wieloletnia Prognoza Finansowa", act);
            Assert.Contains("10 800 000,00", act);                                           // income of 2026
            Assert.Contains("Przebudowa drogi gminnej w Przykładowie", act);                // a venture
        }

        [Fact]
        public void ChooserPastesTheForecastTablesIntoTheEditor()
        {
            var source = Source(Data("wpf.xml"));
            // The sample file is of the 2020 kind, which is why the 2020 forecast generator is the
            // one called next.
            Assert.Equal(WpfReportType.Since2020, source.DocumentModel.WpfReportType);
            new WpfHtmlRaportPasteService(Editor).GenerateWpfForecast2020AndPasteToLegislator(source.DocumentModel, source.UserOptions);
            // 2029 is the last year of the sample forecast, so this checks that the table runs to
            // its end.
            Assert.Contains("11 772 000,00", DocumentText);                                 // income of 2029, the last year
            Assert.Contains("Wykonanie 2023", DocumentText);                                 // the file asks for past years
            // the forecast's footnotes join the document's, as the editor reads them
            var footnotes = new Solmeren.Zipx.Package.Properties.FootnotesElements.Footnotes(
                XElement.Parse(Encoding.UTF8.GetString(Editor.GetFile(Editor.GetCurrentDocumentPath(), "Properties/footnotes.xml")).TrimStart('\uFEFF')));
            Assert.Contains(footnotes, f => f.Text.Contains("Zgodnie z art. 227 ustawy"));
        }

        [Fact]
        public void ChooserPastesTheVenturesIntoTheEditor()
        {
            // With the forecast switched off only the ventures remain, so every pasted row comes
            // from the list of ventures.
            var source = Source(Data("wpf.xml"), o => o.WpfForecast.ShowInRaport = false);
            new WpfHtmlRaportPasteService(Editor).GenerateAndInsertToLegislator(source.DocumentModel, source.UserOptions);
            string pasted = DocumentText;
            Assert.Contains("Budowa sali gimnastycznej", pasted);
            Assert.Contains("1 750 000,00", pasted);
        }

        [Fact]
        public void VenturesTableIsTaggedAsTheProjectAttachment()
        {
            var source = Source(Data("wpf.xml"), o => o.WpfForecast.ShowInRaport = false);
            // Single also asserts that exactly one HTML table comes out when only the ventures are
            // on.
            var table = new WpfReportToHtmlTablesService().GetHtmlReport(source.DocumentModel, source.UserOptions).Single();
            Assert.Equal(WPFRaportCodeName.WpfProject.ToString(), table.RaportCodeName);
        }

        [Fact]
        public void ForecastWithoutTheTemplatesLineIsRefused()
        {
            var source = Source(Forecast(x => RemovePositions(x, s => s == "5.1.1.3")));
            Assert.False(source.ValidatinResult.IsValid);
            Assert.Equal(ValidationModelResultType.InvalidTemplate, source.ValidatinResult.Type);
        }

        [Fact]
        public void ForecastWithoutPositionsIsReportedAsEmpty()
        {
            // The predicate accepts every symbol, so all positions are removed; the result is the
            // empty-positions type with its fixed message.
            var source = Source(Forecast(x => RemovePositions(x, s => true)));
            Assert.Equal(ValidationModelResultType.PositionsDoNotExist, source.ValidatinResult.Type);
            Assert.Equal("WPF nie zawiera żadnych pozycji.", source.ValidatinResult.Message);
        }

        [Fact]
        public void ForecastOf2020NeedsTheColumnOfThatYear()
        {
            // Two changes together give Invalid2020: the budget year is set to 2020 and the
            // position 8.2_v2020 is removed.
            var source = Source(Forecast(x =>
            {
                x.Descendants("RokBudzetowy").Single().Value = "2020";
                RemovePositions(x, s => s == "8.2_v2020");
            }));
            Assert.Equal(ValidationModelResultType.Invalid2020, source.ValidatinResult.Type);
        }

        [Fact]
        public void FileThatIsNotAPlanningDocumentIsRefusedWithTheReason()
        {
            var source = Source(Data("sprawozdanie.xml"));
            Assert.False(source.ValidatinResult.IsValid);
            // Only part of the message is compared, so the rest of the refusal text may change
            // without breaking the test.
            Assert.Contains("nie  został rozpoznany jako dokument planistyczny WPF", source.ValidatinResult.Message);
        }

        [Fact]
        public void CovidLineChoosesTheCovidTables()
        {
            // Adding a position with symbol 10.10 and a 2026 forecast of 123456.00 switches the
            // report type to Since2020Covid. The pasted value must come back as 123 456,00,
            // grouped with a space and with a decimal comma.
            var source = Source(Forecast(x => x.Descendants("WPF").Single().Add(
                new XElement("Pozycja", new XAttribute("Symbol", "10.10"), new XElement("Prognoza", new XAttribute("Rok", 2026), "123456.00")))));
            Assert.Equal(WpfReportType.Since2020Covid, source.DocumentModel.WpfReportType);
            new WpfHtmlRaportPasteService(Editor).GenerateWpfForecast2020CovidAndPasteToLegislator(source.DocumentModel, source.UserOptions);
            Assert.Contains("123 456,00", DocumentText);
        }
    }
}
