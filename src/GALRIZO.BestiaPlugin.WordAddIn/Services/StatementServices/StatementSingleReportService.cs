/*
 * Builds a single statement report as an HTML string from an XML file the user picks. The user
 * first chooses the file, and then chooses the report type in a selection dialog. The code then
 * validates the dictionaries, loads the statement package with its units, and builds options for
 * the chosen mode. A generator from StatementSingleReportFactory renders the report. The result
 * object tells the caller whether the user cancelled, whether generation succeeded, and which
 * orientation the report needs.
 */
using GALRIZO.BestiaPlugin.Enums;
using Solmeren.WindowsForms.Splash.Common;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model.Config;
using GALRIZO.BestiaPlugin.ReportsStatemants;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.WordAddIn.Model;
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.WordAddIn.Services.StatementServices
{
    public class StatementSingleReportService
    {
        /// <summary>
        /// Maps the report mode the user selected to its options collection.
        /// </summary>
        private IStatementSingleReportOptionGenerator optionGenerator;
        private PluginConfigFileService configService;
        private LicenseValidationServiceAddIn licenceService;
        private WordAddInConfigurationServiceImp wordAddinConfigurationService;
        private IWaitFormService waitFormwWindow = WaitFormInternal.GetInstance();

        /// <summary>
        /// Loads plugin settings from the Word add-in's default configuration directory. The
        /// selection dialog needs the license service built here.
        /// </summary>
        public StatementSingleReportService()
        {
            this.wordAddinConfigurationService = new WordAddInConfigurationServiceImp();
            string wordConfigureDefaultDic = wordAddinConfigurationService.GetDefaultConfigurationDirectory();
            configService = new PluginConfigFileService(wordConfigureDefaultDic);
            licenceService = new LicenseValidationServiceAddIn(configService.PluginSettings.LicenseKeyGeneral);
            optionGenerator = new StatementSingleReportOptionsGenerator();
        }

        /// <summary>
        /// The result can end in three ways. It is cancelled when the user dismisses the file
        /// dialog or the selection dialog. It is successful when the HTML was built. Otherwise
        /// neither flag is set, which happens when the file is missing or generation failed, and
        /// ReportManager then inserts nothing.
        /// </summary>
        public ReportHtmlGenerateResult ImportXmlDocument()
        {
            ReportHtmlGenerateResult result = new ReportHtmlGenerateResult();

            try
            {
                FileDialogComunicationServiceImp fileDialogComunicationServiceImp = new FileDialogComunicationServiceImp();
                var fileXml = fileDialogComunicationServiceImp.OpenXmlFileDialog();
                // The file dialog gives a null or empty path on cancel, and that counts as a user
                // cancel.
                if (string.IsNullOrEmpty(fileXml))
                {
                    result.IsCanceledByUser = true;
                    return result;
                }
                FmStatementReportSelectDialog fmNormalizationDialog = new FmStatementReportSelectDialog(licenceService);
                DialogResult dialogResult = fmNormalizationDialog.ShowDialog();
                if (dialogResult == DialogResult.OK)
                {
                    StatementReportSingleMode selectedmode = fmNormalizationDialog.SelectedReport;
                    Plugin.ThisPlugin.ClassificationDictionariesPackageService.Validate();
                    var statements = configService.PluginSettings;

                    // A selected path that no longer exists leaves both flags false and returns
                    // without a message.
                    if (File.Exists(fileXml))
                    {
                       
                        StatementPositionWithUnitLoaderService statementPositionLoaderService = new StatementPositionWithUnitLoaderService();
                        StatementPackage package = statementPositionLoaderService.GetStatementPackageWithUnits(fileXml);

                        // The same options collection feeds both the generator arguments and the
                        // creation options for this mode, which keeps the two consistent.
                        StOptionsCollection optionsCollection = optionGenerator.GetReportOptions(selectedmode);
                        StatementSingleReportGeneratorArgs args = new StatementSingleReportGeneratorArgs();
                        args.paragraphGroupOptions = configService.PluginSettings.GetActiveParagrafOptions;
                        args.reportOptions = optionsCollection;
                        args.reportType = selectedmode;
                        // The wait form is hidden after the string is built, and the catch block
                        // also hides it when generation throws.
                        WaitFormInternal.ShowWaitForm("Generowanie raportu", "Prosze czekać..", WaitFormPosition.TopRigth);
                        IStatementHtmlGenerator htmlGenerator = StatementSingleReportFactory.GetGenerator(args);
                        
                        var createOptions = optionsCollection.GetStatementConfigForSingleRaport(selectedmode);
                        XElement htmlCodeXelement = htmlGenerator.GetHtmlReportDefaultTitle(package, createOptions);
                        result.IsSuccess = true;
                        // The orientation is read from the generator after it renders, and
                        // ReportManager uses it to lay out the page.
                        result.IsLandscape = htmlGenerator.IsLandscape;
                        result.xmlHtml = htmlCodeXelement.ToString();                        
                        WaitFormInternal.HideWaitForm();
                    }

                }
                else
                {
                    result.IsCanceledByUser = true;
                }
            }
            catch (Exception ex)
            {
                WaitFormInternal.HideWaitForm();
                MessageBox.Show(ex.Message, "Finanse Publiczne",
                MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            return result;
        }

    }
}
