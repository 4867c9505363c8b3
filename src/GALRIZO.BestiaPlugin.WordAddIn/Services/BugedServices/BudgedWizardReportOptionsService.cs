/*
 * Runs the budget-resolution wizard and returns the report parts it generates. The constructor
 * loads plugin settings from the Word add-in's default configuration directory. Execute then works
 * through a fixed sequence: pick an XML file, validate the classification dictionaries, import and
 * validate the file, collect legal-act metadata, and show the report-parts options form. Only when
 * every step succeeds does it run the HTML executor. A cancel at any step returns an empty list,
 * and so does an error. Errors are shown in a message box here and are not passed on to the
 * caller.
 */
using GALRIZO.BestiaPlugin.Forms;
using Solmeren.WindowsForms.Splash.Common;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.ReportsBudged.Service;
using GALRIZO.BestiaPlugin.Service;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace GALRIZO.BestiaPlugin.WordAddIn.Services.BugedServices
{
    internal class BudgedWizardReportOptionsService
    {
        private PluginConfigFileService configService;
        private FileDialogComunicationServiceImp openFileDialog;
        private LicenseValidationServiceAddIn licenceService;
        private WordAddInConfigurationServiceImp wordAddinConfigurationService;

        /// <summary>
        /// Settings come from a PluginConfigFileService rooted at the add-in's default
        /// configuration directory, and the later steps read their paragraph options, creator
        /// configuration and license key from these settings.
        /// </summary>
        public BudgedWizardReportOptionsService()
        {
            wordAddinConfigurationService = new WordAddInConfigurationServiceImp();
            openFileDialog = new FileDialogComunicationServiceImp();
            string wordConfigureDefaultDic = wordAddinConfigurationService.GetDefaultConfigurationDirectory();
            configService = new PluginConfigFileService(wordConfigureDefaultDic);
            licenceService = new LicenseValidationServiceAddIn(configService.PluginSettings.LicenseKeyGeneral);
        }

        /// <summary>
        /// Returns an empty list unless the user reaches the options form and confirms it with OK.
        /// The caller treats an empty list as "nothing to insert".
        /// </summary>
        public List<WizardOutputModelMagic> Execute()
        {
            List<WizardOutputModelMagic> wizardOptionsModels = new List<WizardOutputModelMagic>();

            try
            {
                string fileXml = openFileDialog.OpenXmlFileDialog("Wybierz plik xml uchwały budżetowej");
                // A cancelled dialog yields a path that does not exist, so the method falls
                // through and returns the empty list.
                if (File.Exists(fileXml))
                {
                    // The dictionaries are validated before the import, because the import uses
                    // them to process the paragraph options.
                    Plugin.ThisPlugin.ClassificationDictionariesPackageService.Validate();
                    BudgedImporter importer = new BudgedImporter();
                    var importedModel = importer.GetImportedAndProcesedModel(fileXml, configService.PluginSettings.GetActiveParagrafOptions);
                    // An invalid import becomes an exception. The catch below turns it into a
                    // message box, and the method returns the empty list.
                    if (!importedModel.ValidatinResult.IsValid)
                    {
                        throw new Exception(importedModel.ValidatinResult.Message);
                    }

                    // The title is left empty and the issuing body is typed in the metadata form,
                    // since Word has no list of the editor's bodies.
                    var metricDefaultData = new MetricFormsDataArg()
                    {
                        LegalActType = LegalActType.uchwala,
                        LegalActTitle = string.Empty,
                        AuthorInputType = AuthorInputType.Single
                    };
                    MetricCreatorFormDataServiceImp serice = new MetricCreatorFormDataServiceImp();
                    var result = serice.GetMetricData(metricDefaultData);
                    // Cancelling the metadata form ends the wizard before the options form is
                    // built.
                    if (result.IsCanceledAction)
                    {
                        return wizardOptionsModels;
                    }


                    BudgedCreatorSourceService createrSourceservice = new BudgedCreatorSourceService(importedModel);
                    var licenceValidator = new LicenseValidationServiceAddIn(configService.PluginSettings.LicenseKeyGeneral);
                    // The form gets the source service built from the imported model, the stored
                    // creator options, and its own license validator read from the same license
                    // key.
                    FmBudgedReportZipxOptions form = new FmBudgedReportZipxOptions(createrSourceservice, configService.PluginSettings.CreatorBudgedOptionConfiguraiton, licenceValidator);
                    DialogResult dialogResult = form.ShowDialog();
                    if (dialogResult == DialogResult.OK)
                    {
                        // The wait form stays up while the report is generated, and the finally
                        // block hides it.
                        WaitFormInternal.ShowWaitForm("Finanse Publiczne", "Generowanie raportu",
                                        WaitFormPosition.TopRigth);
                        var reportConfiguration = form.ReportPartsConfiguration;
                        ReportsBudged.Service.WizardHTMLWordAddIn.BudgedHtmlWizardExecutor executor = new ReportsBudged.Service.WizardHTMLWordAddIn.BudgedHtmlWizardExecutor();
                        // The metadata returned by the form is passed to the executor together
                        // with the chosen part configuration.
                        wizardOptionsModels = executor.GetGeneratedReportModels(reportConfiguration, result.LegalActMetric);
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



        private static string GetImportedXmlFileName(string filePathTOXml)
        {
            return Path.GetFileName(filePathTOXml);
        }
    }
}
