/*
 * Runs a single budget report from start to end. The user picks a Besti@ XML file and a report,
 * and the plug-in's dictionaries are validated. The file is imported with the active paragraph
 * options, and its positions are filtered for that report. The user then sets the report options,
 * and ReportGeneratorSingleModeService turns the positions into HTML and an orientation. Closing
 * any of the three dialogs without a choice sets IsCanceledByUser and stops there, before the wait
 * form appears.
 */
using System;
using System.IO;
using System.Windows.Forms;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using GALRIZO.BestiaPlugin.WordAddIn.Model;
using Solmeren.WindowsForms.Splash.Common;

namespace GALRIZO.BestiaPlugin.WordAddIn.Services.BugedServices
{
    /// <summary>
    /// One report of a budget resolution for Word: the Besti@ file, the report (its dialog checks the add-in's key),
    /// its options and the report's HTML. Errors are shown here and leave IsSuccess false.
    /// </summary>
    internal class BudgedSingleReportService
    {
        private readonly PluginConfigFileService configService;
        private readonly LicenseValidationServiceAddIn licenceService;

        public BudgedSingleReportService()
        {
            // The licence key is read once here, so the licence service gets the key string as it
            // stood when this service was built.
            configService = new PluginConfigFileService(new WordAddInConfigurationServiceImp().GetDefaultConfigurationDirectory());
            licenceService = new LicenseValidationServiceAddIn(configService.PluginSettings.LicenseKeyGeneral);
        }

        public ReportHtmlGenerateResult GenerateDocumentFromXMLFIle()
        {
            var result = new ReportHtmlGenerateResult();
            try
            {
                // A null or empty path counts as a cancel.
                var fileXml = new FileDialogComunicationServiceImp().OpenXmlFileDialog();
                if (string.IsNullOrEmpty(fileXml))
                {
                    result.IsCanceledByUser = true;
                    return result;
                }
                var selector = new FmReportBudgedSelectorDialog(licenceService);
                if (selector.ShowDialog() != DialogResult.OK)
                {
                    result.IsCanceledByUser = true;
                    return result;
                }
                Plugin.ThisPlugin.ClassificationDictionariesPackageService.Validate();
                // A path to a file that does not exist returns a result that is neither cancelled
                // nor successful, and no message is shown.
                if (!File.Exists(fileXml))
                {
                    return result;
                }
                var importer = new BudgedImporter();
                var model = importer.GetImportedAndProcesedModel(fileXml, configService.PluginSettings.GetActiveParagrafOptions);
                // An invalid import is thrown so that the catch below shows its message.
                if (!model.ValidatinResult.IsValid)
                {
                    throw new Exception(model.ValidatinResult.Message);
                }
                var positions = importer.GetFilteredBugedPositionsForSingleReport(selector.SelectedReport, model.Positions);
                // If the chosen report has no positions there is nothing to build, and the message
                // names the report by its description.
                if (positions.Count == 0)
                {
                    throw new Exception($"Plik xml nie zawiera danych do wygenerowania raportu: {selector.SelectedReport.GetDescription()}");
                }
                var options = new ReportInputOptionsConfigService().GetReportOptions(selector.SelectedReport, positions);
                if (options.DialogResult != DialogResult.OK)
                {
                    result.IsCanceledByUser = true;
                    return result;
                }
                // The wait form is shown only after the last dialog has closed, and the finally
                // block hides it on every path.
                WaitFormInternal.ShowWaitForm("Generowanie raportu", "Proszę czekać..", WaitFormPosition.TopRigth);
                var reportService = new ReportGeneratorSingleModeService(positions);
                result.xmlHtml = reportService.GetReport(selector.SelectedReport, options.ReportSettings);
                // The orientation is read from the same generator after GetReport has built the
                // HTML.
                result.IsLandscape = reportService.IsLandscape;
                result.IsSuccess = true;
            }
            catch (Exception ex)
            {
                // The wait form is hidden before the message box opens.
                WaitFormInternal.HideWaitForm();
                MessageBox.Show(ex.Message, "Finanse Publiczne", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                WaitFormInternal.HideWaitForm();
            }
            return result;
        }
    }
}
