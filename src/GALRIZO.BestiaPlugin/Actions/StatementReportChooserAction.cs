/*
 * Menu action that builds a budget-execution statement report from the Besti@ XML of the open
 * document and pastes it into the editor as HTML. Before any dialog, XML already held in the zipx
 * package is checked to be a statement package, so a document holding another kind of Besti@ XML
 * is refused. After the user picks a report type, saving is requested, the XML path is read again,
 * the statement package with its units is loaded and a generator chosen by report type produces
 * the title report. Exceptions are rethrown with their message, and the finally block hides the
 * wait form and clears controller memory.
 */
using GALRIZO.BestiaPlugin.Enums;
using Solmeren.WindowsForms.Splash.Common;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services;
using GALRIZO.BestiaPlugin.Service;
using VELVENEX.Editor.Plugins.Core;
using System;
using System.Collections.Generic;
using System.IO;

namespace GALRIZO.BestiaPlugin.Actions
{
    public class StatementReportChooserAction : IPluginLegislatorAction
    {
        /// <summary>
        /// Created once per action instance in the constructor and used by each Execute call to
        /// build options for the chosen report type.
        /// </summary>
        IStatementSingleReportOptionGenerator optionGenerator;

        public StatementReportChooserAction()
        {
            optionGenerator = new StatementSingleReportOptionsGenerator();
        }

        public string Caption => "Sprawozdanie z budżetu";

        public string Description => "Umożliwa wybranie typu raportu na podstawie pliku XML programu Bestia, zawierającego dane sprawozdania z wykonania budżetu.";

        public System.Drawing.Bitmap Icon16 => Properties.Resources.BudgetReport32;

        public System.Drawing.Bitmap Icon32 => Properties.Resources.BudgetReport32;

        public System.Drawing.Bitmap Icon48 => Properties.Resources.BudgetReport48;

        public ActionButtonLocation ButtonLocation => ActionButtonLocation.Menu;

        public bool Visible => true;

        public bool Enabled => true;

        public string MoreInfoUrl => "http://www.vendor.example/dodatek-bestia";

        /// <summary>
        /// The budget report action returns 1 here.
        /// </summary>
        public int ButtonOrder => 2;

        public object Execute()
        {
            if (!Plugin.ThisPlugin.IsRegister)
            {
                var message = $"Dodatek \"{Plugin.ThisPlugin.PluginName}\" nie został zarejestrowany! Skontaktuj się z Example Vendor w celu zakupienia dodatku.";
                throw new System.Exception(message);
            }

            try
            {
                var controller = Plugin.ThisPlugin.GetPluginController();
                var service = new BestiaXMLFileRepoService(controller);
                // This path points to XML already inside the zipx; the validator passes when it is
                // null or empty, so a package without Besti@ XML goes through.
                var pathToXMl = service.GetBestiaXmlFileFormZipx();

                var validator = new XmlSourceForReportTypeValidator();
                validator.ValidateStatementReportFromZipx(pathToXMl);

                var form = new FmStatementReportSelectDialog(new Service.LicenseValidatorService());
                // Cancelling ends the action before saving is requested; the finally block still
                // runs.
                if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return this;
                }

                var reportType = form.SelectedReport;
                service.RequestDocumentSaving();

                // The path is fetched again after saving is requested, and this value, not the one
                // validated above, is used from here on.
                pathToXMl = service.GetPathToBestiaXML();
                Plugin.ThisPlugin.ClassificationDictionariesPackageService.Validate();
                var pluginConfiutarionService = new PluginConfigFileService(controller.GetDefaultConfigurationDirectory());
                var settings = pluginConfiutarionService.PluginSettings;

                // A missing file ends the action without a message.
                if (!File.Exists(pathToXMl))
                {
                    return this;
                }

                var postitonWithUnitLoader = new StatementPositionWithUnitLoaderService();
                StatementPackage statementPackage = postitonWithUnitLoader.GetStatementPackageWithUnits(pathToXMl);

                StOptionsCollection statementCollection = optionGenerator.GetReportOptions(reportType);
                // The wait form appears only after options are built; the generator also receives
                // the active paragraph options from the plugin config.
                WaitFormInternal.ShowWaitForm("Generowanie raportu", "Prosze czekać..", WaitFormPosition.Center);
                var statementGenerator = StatementSingleReportFactory.GetGenerator(reportType, statementCollection, pluginConfiutarionService.PluginSettings.GetActiveParagrafOptions);
                var titleReport = statementGenerator.GetHtmlReportDefaultTitle(statementPackage, statementCollection.GetStatementConfigForSingleRaport(reportType));

                using (var service1 = new PasteReportToEditorService(controller))
                {
                    // The result of GetHtmlReportDefaultTitle is turned into a string and pasted,
                    // with the generator's IsLandscape value setting the orientation.
                    service1.PasteHtmlToEditor(titleReport.ToString(), statementGenerator.IsLandscape);
                }
            }

            catch (System.Exception exc)
            {
                WaitFormInternal.HideWaitForm();
                string message = exc.Message;
                throw new System.Exception(message, exc);
            }

            finally
            {
                WaitFormInternal.HideWaitForm();
                Plugin.ThisPlugin.GetPluginController().ClearMemory();
            }
            return this;
        }

        /// <summary>
        /// Throws, naming the report type, when the list is null or empty; otherwise does nothing.
        /// </summary>
        private void ValidatePositionForReportType(BudgedReportSingleMode singleReportType, List<BudgedPosition> positionsList)
        {
            if (positionsList == null || positionsList.Count == 0)
            {
                throw new System.Exception($"Plik xml nie zawiera danych do wygenerowania raportu: {singleReportType.GetDescription()}");
            }
        }
    }
}
