/*
 * Runs the statement wizard and returns the generated report parts. The user picks an XML file,
 * the dictionaries are validated, and the statement package is loaded with its units. Metadata
 * defaults are derived from that package for the metadata form. A part manager built from the
 * package and the stored statement options is then shown in the report dialog. After OK, an HTML
 * executor renders every part from that same part manager. A cancel, a missing file or an error
 * returns an empty list, and errors are shown in a message box.
 */
using GALRIZO.BestiaPlugin.Forms;
using Solmeren.WindowsForms.Splash.Common;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.HtmlWizardGenerator;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Visualization;
using GALRIZO.BestiaPlugin.Service;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace GALRIZO.BestiaPlugin.WordAddIn.Services.StatementServices
{
    internal class StatementWizardReportService
    {
        private PluginConfigFileService configService;
        private IFileDialogComunicationService openFileDialog;
        private LicenseValidationServiceAddIn licenceService;
        private WordAddInConfigurationServiceImp wordAddinConfigurationService;
        /// <summary>
        /// Derives the defaults for the metadata form from the loaded statement package.
        /// </summary>
        private StatementPackageMetricFormsArgDataService metricDefaultDataFactory;
        private IWaitFormService waitFormwWindow = WaitFormInternal.GetInstance();

        /// <summary>
        /// Loads plugin settings from the Word add-in's default configuration directory, and builds
        /// the license key, part options and configuration passed to the dialog from them.
        /// </summary>
        public StatementWizardReportService()
        {
            wordAddinConfigurationService = new WordAddInConfigurationServiceImp();
            openFileDialog = new FileDialogComunicationServiceImp();
            string wordConfigureDefaultDic = wordAddinConfigurationService.GetDefaultConfigurationDirectory();
            configService = new PluginConfigFileService(wordConfigureDefaultDic);
            licenceService = new LicenseValidationServiceAddIn(configService.PluginSettings.LicenseKeyGeneral);
            metricDefaultDataFactory = new StatementPackageMetricFormsArgDataService();
        }

        public List<WizardOutputModelMagic> Execute()
        {
            List<WizardOutputModelMagic> wizardOptionsModels = new List<WizardOutputModelMagic>();

            try
            {
               
               
                    // A cancelled dialog gives a path for which File.Exists is false, so nothing
                    // happens and the empty list is returned.
                    string fileXml = openFileDialog.OpenXmlFileDialog();
                    if (File.Exists(fileXml))
                    {

                        Plugin.ThisPlugin.ClassificationDictionariesPackageService.Validate();
                        var statements = configService.PluginSettings;

                        StatementPositionWithUnitLoaderService statementPositionLoaderService = new StatementPositionWithUnitLoaderService();
                        var statementPackage = statementPositionLoaderService.GetStatementPackageWithUnits(fileXml);

                        var options = metricDefaultDataFactory.GetMetricFormsDataArgs(statementPackage);
                        MetricCreatorFormDataServiceImp serice = new MetricCreatorFormDataServiceImp();
                        var result = serice.GetMetricData(options);
                        // Cancelling the metadata form ends the wizard before the part dialog is
                        // built.
                        if (result.IsCanceledAction)
                        {
                            return wizardOptionsModels;
                        }
                        // The dialog and the executor are given the same part manager instance.
                        // Whatever state the dialog leaves in it is what GetAllParts hands over
                        // for generation.
                        StatementCreatorReportPartManager partManager = new StatementCreatorReportPartManager(statementPackage, configService.PluginSettings.CreaatorStatementOptionConfiguraiton);
                        FmStatementReportDialog form = new FmStatementReportDialog(partManager, configService, licenceService);

                        DialogResult dialogResult = form.ShowDialog();
                        if (dialogResult == DialogResult.OK)
                        {
                            WaitFormInternal.ShowWaitForm("Finanse Publiczne", "Generowanie raportu",
                                        WaitFormPosition.TopRigth);
                            // The executor gets a new StatementConfiguration and the loaded
                            // package. The form's metadata goes with the parts.
                            var executor = new StatementHtmlWizardExecutor(new StatementConfiguration(), statementPackage);
                            wizardOptionsModels = executor.GetGeneratedReportModels(partManager.GetAllParts(), result.LegalActMetric);
                        }
                    }
               
            }
            catch (Exception ex)
            {
                WaitFormInternal.HideWaitForm();
                MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName,
                MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                WaitFormInternal.HideWaitForm();
            }
            return wizardOptionsModels;
        }

        private static MetricFormsDataArg GetMetricFormsDataArgs(StatementPackage package)
        {
            var titleService = new MetricStatementTitleFormatService();
            var title = titleService.FormatTitle(package);           
            MetricFormsDataArg tmerticFormDataArgs = new MetricFormsDataArg()
            {
                LegalActType = LegalActType.sprawozdanie,
                LegalActTitle = title               
                
            };
            return tmerticFormDataArgs;

        }
    }
}
