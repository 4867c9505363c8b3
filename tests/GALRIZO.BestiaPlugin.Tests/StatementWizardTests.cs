/*
 * Runs the statement wizard's steps without its dialogs. The sample package is loaded, and a part
 * manager is built from the plug-in settings' creator options and initialised. Parts that have
 * data are switched on and numbered, and the generator turns them, with an act metric, into XML.
 * The file repository then saves that XML, the editor makes an act package from it, and the source
 * statement file is added before the package is loaded. The second test checks which parts the
 * manager marks as having data once the package is cut down to income only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.Model.ZipxXML;
using GALRIZO.BestiaPlugin.ReportsStatemants;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.VELVENEX;
using GALRIZO.BestiaPlugin.Service;
using Xunit;

namespace GALRIZO.BestiaPlugin.Tests
{
    /// <summary>
    /// The statement wizard ("Importuj sprawozdanie z wykonania budżetu") behind its key check: the parts the
    /// creator's dialog offers for the Besti@ statement package, the act made of them, and the package the editor
    /// makes with the Besti@ file, opened in the editor.
    /// </summary>
    public class StatementWizardTests : PluginTestBase
    {
        private StatementPackage Package() => new StatementPositionWithUnitLoaderService().GetStatementPackageWithUnits(Data("sprawozdanie.xml"));

        /// <summary>
        /// Settings come from the editor's default configuration folder. InitializeReportParts runs
        /// here, so callers get a manager whose parts are ready to query.
        /// </summary>
        private StatementCreatorReportPartManager Manager(StatementPackage package)
        {
            var config = new PluginConfigFileService(Editor.GetDefaultConfigurationDirectory());
            var manager = new StatementCreatorReportPartManager(package, config.PluginSettings.CreaatorStatementOptionConfiguraiton);
            manager.InitializeReportParts();
            return manager;
        }

        /// <summary>
        /// Does what the dialog does: a part is generated only if the package has data for it.
        /// Paragraphs and attachments are numbered by two separate counters in GetAllParts order;
        /// for example, paragraph, attachment, paragraph gives 1, 1, 2. Parts left out get an empty
        /// number.
        /// </summary>
        private static List<CreatorStatementReportPart> Number(StatementCreatorReportPartManager manager)
        {
            int paragraph = 0, attachment = 0;
            foreach (var part in manager.GetAllParts())
            {
                part.Generate = part.ContainsSoruceToGenerateElement;
                part.ElementNumber = part.Generate ? (part.GenerateAsParagraph ? ++paragraph : ++attachment).ToString() : string.Empty;
            }
            return manager.GetReportPartsToGenerate();
        }

        /// <summary>
        /// A fixed metric for an act of type zarzadzenie, with its author given directly in the
        /// nominative and the genitive. The test later looks for the genitive form in the act.
        /// </summary>
        private static ILegalActMetric Metric() => new LegalActMetric
        {
            ActType = Model.LegalActType.zarzadzenie, ActNumber = "15/2027", LegalActDate = new DateTime(2027, 3, 20), FileDate = DateTime.Now,
            Title = "w sprawie sprawozdania z wykonania budżetu za rok 2026",
            LegalActAutor = new VELVENEX.Editor.Plugins.Core.API.LegalActAuthor { NameNominative = "Wójt Gminy Przykładowo", NameGenetive = "Wójta Gminy Przykładowo" }
        };

        [Fact]
        public void WizardMakesTheStatementActWithItsAttachments()
        {
            var package = Package();
            var parts = Number(Manager(package));
            var xml = new StatementReportPartsGenerator(new StatementConfiguration()).GetXMLDocument(parts, Metric(), package);
            var repository = new BestiaXMLFileRepoService(Editor);
            // Order matters: the XML goes to a temp file, the editor builds the package from it at
            // a temp path, the statement file is then added to that package, and only after that
            // is the package loaded.
            string xmlFile = repository.SaveGeneratedLegalActXMLToTempFolder(xml);
            string zipx = repository.GetTempSaveFilePath();
            Editor.CreateDocumentBasedOnXmlFile(xmlFile, zipx);
            repository.SaveBestiaXMLInZipxFile(zipx, Data("sprawozdanie.xml"));
            Editor.LoadZipxFile(zipx);

            // The loaded document must be the new package, holding the statement as a custom file.
            // akt.xml must contain the metric's genitive author and amounts from the income,
            // commissioned-expense and budget-state parts.
            Assert.Equal(zipx, Editor.GetCurrentDocumentPath());
            Assert.Contains("Custom/uchwalabestia.xml", Entries(zipx));
            var act = Text(Encoding.UTF8.GetString(Editor.GetFile(zipx, "akt.xml")));
            Assert.Contains("Wójta Gminy Przykładowo", act);
            Assert.Contains("2 610 000,00", act);     // income
            Assert.Contains("1 442 000,00", act);     // expense of the commissioned tasks
            Assert.Contains("10 669 000,00", act);    // the budget's state
        }

        [Fact]
        public void PartsWithoutDataInThePackageAreNotOffered()
        {
            var manager = Manager(Package());
            Assert.True(manager.GetReportPart(StatementCreatorReportElement.IncomeCommisioned).ContainsSoruceToGenerateElement);
            Assert.True(manager.GetReportPart(StatementCreatorReportElement.CapitalExpenditures).ContainsSoruceToGenerateElement);
            var onlyIncome = Package();
            // Removing every statement except Rb-27s leaves only the income part with a source.
            // The expense and commissioned-income parts lose theirs.
            onlyIncome.Statements.RemoveAll(s => s.Name != StatementGroupRB.GroupRB_27s);
            var reduced = Manager(onlyIncome);
            Assert.True(reduced.GetReportPart(StatementCreatorReportElement.Income).ContainsSoruceToGenerateElement);
            Assert.False(reduced.GetReportPart(StatementCreatorReportElement.Expense).ContainsSoruceToGenerateElement);
            Assert.False(reduced.GetReportPart(StatementCreatorReportElement.IncomeCommisioned).ContainsSoruceToGenerateElement);
        }
    }
}
