/*
 * Menu action that turns the Besti@ budget-resolution XML linked to the open document into a
 * single report pasted into the editor. Execute demands plugin registration, lets the user pick a
 * report type, requests document saving, finds the XML, imports and validates it, filters
 * positions for the chosen type and calls SaveBestaXMLInZipxFile with that path. After the options
 * dialog it asks BudgedReportFactory for an XML report and pastes its elements; only when that
 * gives nothing does it build and paste an HTML report. The finally block hides the wait form and
 * clears controller memory on every exit from the try, early returns included.
 */
using GALRIZO.BestiaPlugin.Enums;
using Solmeren.WindowsForms.Splash.Common;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.ReportsBudged.Service.ReportFactory;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Models;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Service.VelvenexXMLElements;
using VELVENEX.Editor.Plugins.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Actions
{
    public class BudgedReportChooserAction : IPluginLegislatorAction
    {
        public string Caption
        {
            get { return "Uchwała budżetowa"; }
        }

        public string Description
        {
            get { return "Umożliwa wybranie typu raportu na podstawie pliku XML programu Besti@, zawierającego dane uchwały budżetowej."; }
        }

        public System.Drawing.Bitmap Icon16
        {
            get { return Properties.Resources.Budget32; }
        }

        public System.Drawing.Bitmap Icon32
        {
            get { return Properties.Resources.Budget32; }
        }

        public System.Drawing.Bitmap Icon48
        {
            get { return Properties.Resources.Budget48; }
        }

        public ActionButtonLocation ButtonLocation
        {
            get { return ActionButtonLocation.Menu; }
        }

        public bool Visible
        {
            get { return true; }
        }
        public bool Enabled
        {
            get { return true; }
        }

        public string MoreInfoUrl
        {
            get { return "http://www.vendor.example/dodatek-bestia"; }
        }

        /// <summary>
        /// The statement report action returns 2 here.
        /// </summary>
        public int ButtonOrder
        {
            get { return 1; }
        }

        public object Execute()
        {
            // The check sits outside the try, so an unregistered plugin throws without running the
            // finally block's cleanup.
            if (!Plugin.ThisPlugin.IsRegister)
            {
                var message = $"Dodatek \"{Plugin.ThisPlugin.PluginName}\" nie został zarejestrowany! Skontaktuj się z Example Vendor w celu zakupienia dodatku.";
                throw new System.Exception(message);
            }

            try
            {
                var form = new FmReportBudgedSelectorDialog(new Service.LicenseValidatorService());
                // Any result other than OK, closing the dialog included, ends the action; the
                // finally block still runs.
                if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return this;
                }
                var controller = Plugin.ThisPlugin.GetPluginController();

                var reportType = form.SelectedReport;
                var service = new BestiaXMLFileRepoService(controller);
                // Saving is requested before the XML path is read.
                service.RequestDocumentSaving();

                string pathToXMl = service.GetPathToBestiaXML();
                var pluginConfiutarionService = new PluginConfigFileService(controller.GetDefaultConfigurationDirectory());
                Plugin.ThisPlugin.ClassificationDictionariesPackageService.Validate();

                // A missing file ends the action quietly, after the classification dictionaries
                // have already been validated.
                if (!File.Exists(pathToXMl))
                {
                    return this;
                }

                var budgedImporter = new BudgedImporter();
                // The active paragraph options from the plugin's config file are passed into the
                // import together with the XML path.
                var importerModel = budgedImporter.GetImportedAndProcesedModel(pathToXMl, pluginConfiutarionService.PluginSettings.GetActiveParagrafOptions);

                // A failed validation is shown in a message box rather than thrown, so the action
                // ends normally with the importer's message.
                if (!importerModel.ValidatinResult.IsValid)
                {
                    WaitFormInternal.HideWaitForm();
                    System.Windows.Forms.MessageBox.Show(importerModel.ValidatinResult.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    return this;
                }
                var filteredPositionList = budgedImporter.GetFilteredBugedPositionsForSingleReport(reportType, importerModel.Positions);
                // A null or empty filtered list throws here, before SaveBestaXMLInZipxFile runs;
                // the outer catch rethrows it with the same message.
                ValidatePositionForReportType(reportType, filteredPositionList);

                service.SaveBestaXMLInZipxFile(pathToXMl);

                var inputOptionsConfigService = new ReportInputOptionsConfigService();
                var optionsResponse = inputOptionsConfigService.GetReportOptions(reportType, filteredPositionList);
                // Any other dialog result skips generation and falls through to the final return.
                if (optionsResponse.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        string reportHTML = string.Empty;

                        WaitFormInternal.ShowWaitForm("Generowanie raportu", "Proszę czekać..", WaitFormPosition.Center);
                        var reportFactory = new BudgedReportFactory(controller);
                        // The part is set up as one paragraph numbered "1" with no optional title;
                        // the filtered positions are appended to its Positions list afterwards.
                        var reportPart = new CreatorReportPart(optionsResponse.ReportSettings)
                        {
                            ReportElement = optionsResponse.ReportType.GetBudgedCreatorReportElement(),
                            Generate = true,
                            GenerateAsParagraph = true,
                            ElementNumber = "1",
                            OptionalTitle = string.Empty,
                            GenerateOutputKind = GenerateOutputKind.Paragraph
                        };


                        reportPart.Positions.AddRange(filteredPositionList);

                        var velvenexElementGeneratorService = new VELVENEXElementGenerator();
                        // The wrapping akapit element carries the report element description as
                        // its srodtytul heading and goes to the factory with the part.
                        var xmlAktParagraph = new XElement("akapit", new XElement("srodtytul", reportPart.ReportElementDescription));
                        ReportPartItemResult xmlResult = reportFactory.GetReportXMLFromReportService(reportPart, xmlAktParagraph);


                        // The XML route wins whenever the factory returns at least one element;
                        // the HTML generator below runs only for a null or empty result.
                        if (xmlResult.IsNotNull() && xmlResult.XmlElements.Count > 0)
                        {
                            using (var service1 = new PasteReportToEditorService(controller))
                            {
                                // Only the first podzial-strony element is removed, and it is
                                // removed before the loop so the list is not changed while being
                                // enumerated.
                                var elementToRemove = xmlResult.XmlElements.Where(x => x.Name.LocalName == "podzial-strony").FirstOrDefault();
                                if (elementToRemove.IsNotNull())
                                {
                                    xmlResult.XmlElements.Remove(elementToRemove);
                                }

                                foreach (XElement xmlElement in xmlResult.XmlElements)
                                {
                                    // Elements are pasted one at a time in list order; the paste
                                    // service is disposed after the last one.
                                    service1.PasteXmlToLegislatorEditor(xmlElement);
                                }
                            }

                            return this;
                        }

                        // The single-mode generator builds HTML from the same filtered positions
                        // and settings, and its IsLandscape value sets the paste orientation.
                        var reportService = new ReportGeneratorSingleModeService(filteredPositionList);
                        reportHTML = reportService.GetReport(reportType, optionsResponse.ReportSettings);

                        using (var service1 = new PasteReportToEditorService(controller))
                        {
                            service1.PasteHtmlToEditor(reportHTML, reportService.IsLandscape);
                        }

                        WaitFormInternal.HideWaitForm();
                    }

                    catch (System.Exception exc)
                    {
                        WaitFormInternal.HideWaitForm();
                        // Generation errors are wrapped with a prefix here; the outer catch wraps
                        // them again, keeping the prefixed message.
                        throw new System.Exception($"Wystąpił wyjątek: {exc.Message}", exc);
                    }
                }
            }

            catch (System.Exception exc)
            {
                // The wait form is hidden here and again in finally; the exception is rethrown
                // with its message and the original as inner exception.
                WaitFormInternal.HideWaitForm();
                string message = exc.Message;
                throw new System.Exception(message, exc);
            }

            finally
            {
                WaitFormInternal.HideWaitForm();
                // ClearMemory runs after every exit from the try block, whether by return or by
                // exception.
                Plugin.ThisPlugin.GetPluginController().ClearMemory();
            }
            return this;
        }

        /// <summary>
        /// Throws with the report type's description when the list is null or has no items;
        /// otherwise does nothing.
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
