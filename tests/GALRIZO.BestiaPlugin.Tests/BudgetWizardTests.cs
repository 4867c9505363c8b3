/*
 * Drives the budget resolution wizard end to end without its dialog. Parts builds the resolution
 * parts from the Besti@ file and numbers them, Metric supplies the act's heading data, and Create
 * turns both into a zipx package opened in the editor. The tests check the package's entries and
 * the act's text, or, working on the XML creator alone, the attachment elements it produces. Each
 * call to Parts makes new part objects, so calling it again gives parts with fresh numbers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.Model.ZipxXML;
using GALRIZO.BestiaPlugin.ReportsBudged.Service;
using GALRIZO.BestiaPlugin.ReportsBudged.Service.VELVENEXCreator;
using GALRIZO.BestiaPlugin.Service;
using Xunit;

namespace GALRIZO.BestiaPlugin.Tests
{
    /// <summary>
    /// The budget resolution wizard ("Importuj uchwałę budżetową") behind its key check: the parts of the resolution
    /// from the Besti@ file as the creator's dialog sets them, the act's XML, the package made by the editor with the
    /// Besti@ file and the Excel attachments, opened in the editor.
    /// </summary>
    public class BudgetWizardTests : PluginTestBase
    {
        /// <summary>
        /// Makes one part for every BudgedCreatorReportElement value except None. A part is
        /// generated when it has source data, unless choose changes that. choose runs before
        /// numbering, so what it sets decides the numbers. Paragraphs and attachments are counted
        /// separately: generated parts in the order paragraph, attachment, paragraph get 1, 1 and
        /// 2. BudgedText takes no number.
        /// </summary>
        private List<CreatorReportPart> Parts(Action<CreatorReportPart> choose = null)
        {
            // The plug-in configuration is read from the editor's default configuration directory.
            // Its active paragraph options drive the import and its creator options drive the part
            // manager.
            var config = new PluginConfigFileService(Editor.GetDefaultConfigurationDirectory());
            var model = new BudgedImporter().GetImportedAndProcesedModel(Data("budzet.xml"), config.PluginSettings.GetActiveParagrafOptions);
            var manager = new Model.BudgedCreator.CreatorReportPartManager(new BudgedCreatorSourceService(model), config.PluginSettings.CreatorBudgedOptionConfiguraiton);
            var parts = Enum.GetValues(typeof(BudgedCreatorReportElement)).Cast<BudgedCreatorReportElement>()
                .Where(e => e != BudgedCreatorReportElement.None).Select(manager.GetReportPart).ToList();
            int paragraph = 0, attachment = 0;
            foreach (var part in parts)
            {
                part.Generate = part.ContainsSourceToGenerateElement;
                choose?.Invoke(part);
                if (part.Generate && part.ReportElement != BudgedCreatorReportElement.BudgedText)
                {
                    part.ElementNumber = (part.GenerateAsParagraph ? ++paragraph : ++attachment).ToString();
                }
            }
            return parts;
        }

        /// <summary>
        /// FileDate is taken at call time; every other field is fixed, and the tests search the act
        /// for the author's genitive name.
        /// </summary>
        private static ILegalActMetric Metric() => new LegalActMetric
        {
            ActType = Model.LegalActType.uchwala, ActNumber = "XX/123/2025", LegalActDate = new DateTime(2025, 12, 18), FileDate = DateTime.Now,
            Title = "w sprawie uchwały budżetowej na rok 2026",
            LegalActAutor = new VELVENEX.Editor.Plugins.Core.API.LegalActAuthor { NameNominative = "Rada Gminy Przykładowo", NameGenetive = "Rady Gminy Przykładowo" }
        };

        /// <summary>
        /// The Besti@ file and the Excel files are added only after CreateDocumentBasedOnXmlFile,
        /// because they are written into the package file at the path that call fills. The package
        /// is then opened with LoadZipxFile, which is why GetCurrentDocumentPath equals it.
        /// </summary>
        private string Create(List<CreatorReportPart> parts)
        {
            var repository = new BestiaXMLFileRepoService(Editor);
            var response = new VelvenexDocumentXMLCreatorService(Editor).GetXMLDocument(parts, Metric());
            string xmlFile = repository.SaveGeneratedLegalActXMLToTempFolder(response.Xml);
            string package = repository.GetTempSaveFilePath();
            Editor.CreateDocumentBasedOnXmlFile(xmlFile, package);
            repository.SaveBestiaXMLInZipxFile(package, Data("budzet.xml"));
            repository.AddExcelFilesToZipx(package, response.FilesExcel);
            Editor.LoadZipxFile(package);
            return package;
        }

        [Fact]
        public void WizardMakesTheResolutionWithExcelAttachments()
        {
            string package = Create(Parts());
            Assert.Equal(package, Editor.GetCurrentDocumentPath());
            var files = Entries(package);
            Assert.Contains("Custom/uchwalabestia.xml", files);
            Assert.Contains("Zalacznik1.lws", files);
            var act = Encoding.UTF8.GetString(Editor.GetFile(package, "akt.xml"));
            Assert.Contains("Zalacznik1.lws", act);
            Assert.Contains("Rady Gminy Przykładowo", act);
            // the editor listed the worksheet among the package's parts, the plug-in completed its entry
            Assert.True(Parts(package).Single(x => x.FileName == "Zalacznik1.lws").DrawBinaryTitle);
        }

        [Fact]
        public void ResolutionIsMadeWithTheRootGeneratorGiven()
        {
            // This uses the constructor that takes an explicit RootDocumentGenerator, and only
            // requires at least one zalacznik in the result.
            var act = new VelvenexDocumentXMLCreatorService(new Service.VELVENEXCreator.RootDocumentGenerator(Editor), Editor).GetXMLDocument(Parts(), Metric()).Xml;
            Assert.Contains(act.Descendants(), x => x.Name.LocalName == "zalacznik");
        }

        [Fact]
        public void AttachmentsOfElevenPartsFollowTheirNumbers()
        {
            // the parts with data as attachments, chosen again until there are eleven, numbered 1..11 as the dialog numbers them
            var parts = Parts(p => p.GenerateAsParagraph = false);
            bool Attachment(CreatorReportPart p) => p.Generate && p.ReportElement != BudgedCreatorReportElement.BudgedText;
            // Each pass adds only the generated non-text parts of a new Parts call. If one call
            // gives 4 such parts, the count goes 4, 8, 12, and Take(11) keeps the first 11.
            while (parts.Count(Attachment) < 11)
            {
                parts.AddRange(Parts(p => p.GenerateAsParagraph = false).Where(Attachment));
            }
            var attachments = parts.Where(Attachment).Take(11).ToList();
            // The added parts never include BudgedText, so the only text parts kept are those from
            // the first call.
            parts = parts.Where(p => p.ReportElement == BudgedCreatorReportElement.BudgedText).Concat(attachments).ToList();
            for (int i = 0; i < attachments.Count; i++)
            {
                // These numbers replace the ones Parts gave, which start again at 1 on every call.
                attachments[i].ElementNumber = (i + 1).ToString();
            }

            var act = new VelvenexDocumentXMLCreatorService(Editor).GetXMLDocument(parts, Metric()).Xml;

            // A number is read from the zalacznik's nr attribute, or else from that of its first
            // child named wyspa. First throws when the zalacznik has no wyspa child.
            var numbers = act.Descendants().Where(x => x.Name.LocalName == "zalacznik").Select(x => (string)x.Attribute("nr") ?? (string)x.Elements().First(w => w.Name.LocalName == "wyspa").Attribute("nr"));
            // Equal compares in order, so 10 and 11 must follow 9 rather than being sorted as text
            // after 1.
            Assert.Equal(Enumerable.Range(1, 11).Select(n => n.ToString()), numbers);
        }
    }
}
