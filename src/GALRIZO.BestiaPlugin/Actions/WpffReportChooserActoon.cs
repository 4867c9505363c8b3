/*
 * Generates a multi-year forecast report from a source XML file and hands it to a paste service
 * built on the host controller. It first asks the controller to save the current document, then
 * gets a file path, without the dialog the import wizards use. A data-source service with a
 * chooser-options service reads and validates the file and collects the user's options. The
 * forecast flag, the budget year and the report type then pick one of three paste-service methods.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GALRIZO.BestiaPlugin.Enums;
using Solmeren.WindowsForms.Splash.Common;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Properties;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.ReportsWPF.Services;
using GALRIZO.BestiaPlugin.ReportsWPF.Services.HTMLContentPaster;
using GALRIZO.BestiaPlugin.Service;
using VELVENEX.Editor.Plugins.Core;
using VELVENEX.Editor.Plugins.Core.API;

namespace GALRIZO.BestiaPlugin.Actions
{
    public class WpffReportChooserActoon : IPluginLegislatorAction
    {
        public string Caption
        {
            get
            {
                return "Wieloletnia Prognoza Finansowa";
            }
        }

        public string Description
        {
            get
            {
                return "Umożliwa wybranie typu raportu na podstawie pliku XML programu Bestia, zawierającego dane wieloletniej prognozy finansowej.";
            }
        }

        public Bitmap Icon16
        {
            get
            {
                return Resources.WPF32;
            }
        }

        public Bitmap Icon32
        {
            get
            {
                return Resources.WPF32;
            }
        }

        public Bitmap Icon48
        {
            get
            {
                return Resources.WPF48;
            }
        }

        public ActionButtonLocation ButtonLocation
        {
            get
            {
                // Shown at the About location with order 3.
                return ActionButtonLocation.About;
            }
        }

        public bool Visible
        {
            get
            {
                return true;
            }
        }

        public bool Enabled
        {
            get
            {
                return true;
            }
        }

        public string MoreInfoUrl
        {
            get
            {
                return "http://www.vendor.example/dodatek-bestia";
            }
        }

        public int ButtonOrder {
            get {
                return 3;
            }
        }

        public object Execute()
        {
            // Outside the try block, so an unregistered plugin throws without the finally cleanup.
            if(!Plugin.ThisPlugin.IsRegister){
                throw new Exception(String.Format("Dodatek \"{0}\" nie został zarejestrowany! Skontaktuj się z Firma Przykładowa Sp. z o. w celu zakupienia dodatku.", Plugin.ThisPlugin.PluginName));
            }
            
            try {
                IController apiController = Plugin.ThisPlugin.GetPluginController();
                BestiaXMLFileRepoService bestiaXMLFileRepoService = new BestiaXMLFileRepoService(apiController);
                // Document saving is requested before the source path is obtained, so this runs
                // even when no path follows.
                bestiaXMLFileRepoService.RequestDocumentSaving();
                string xmlFilePath = bestiaXMLFileRepoService.GetPathToBestiaXML();

                // A null or empty path returns null; the finally block still runs.
                if(string.IsNullOrEmpty(xmlFilePath)){
                    return null;
                }

                WpfReportDataSourceService reportDataSourceService = new WpfReportDataSourceService(new WpfRaportChooserOptionsService());
                WpfDataSourceModel reportDataSourceModel = reportDataSourceService.GetReportSource(xmlFilePath);

                // Validation is checked before the cancel flag, the reverse of the forecast import
                // wizard, and any invalid result stops here with no type exemption.
                if(!reportDataSourceModel.ValidatinResult.IsValid) {
                    MessageBox.Show(reportDataSourceModel.ValidatinResult.Message, Plugin.ThisPlugin.PluginName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
                
                if(reportDataSourceModel.IsUserCaneled){
                    return null;
                }

                WaitFormInternal.ShowWaitForm("Generowanie raportu","Prosze czekać..", WaitFormPosition.Center);
                // The 2020-style methods apply only when the forecast is shown and the budget year
                // is 2020 or later. For example, year 2021 with the flag set and type
                // Since2020Covid uses the Covid method. Year 2019, or the flag unset, uses the
                // general method. Year 2021 with the flag set but a type that is neither Since2020
                // nor Since2020Covid calls no method at all.
                if(reportDataSourceModel.UserOptions.WpfForecast.ShowInRaport && reportDataSourceModel.DocumentModel.BudgedYear>=2020 ){
                    if(reportDataSourceModel.DocumentModel.WpfReportType == ReportsWPF.Models.WpfReportType.Since2020){
                        WpfHtmlRaportPasteService wpfHtmlRaportPasteService = new ReportsWPF.Services.HTMLContentPaster.WpfHtmlRaportPasteService(apiController);
                        wpfHtmlRaportPasteService.GenerateWpfForecast2020AndPasteToLegislator(reportDataSourceModel.DocumentModel, reportDataSourceModel.UserOptions);
                    } else if(reportDataSourceModel.DocumentModel.WpfReportType == ReportsWPF.Models.WpfReportType.Since2020Covid){
                        ReportsWPF.Services.HTMLContentPaster.WpfHtmlRaportPasteService wpfHtmlRaportPasteService = new ReportsWPF.Services.HTMLContentPaster.WpfHtmlRaportPasteService(apiController);
                        wpfHtmlRaportPasteService.GenerateWpfForecast2020CovidAndPasteToLegislator(reportDataSourceModel.DocumentModel, reportDataSourceModel.UserOptions);
                    }
                    
                }else{
                    // Reached when the forecast flag is off or the budget year is before 2020,
                    // regardless of report type.
                    ReportsWPF.Services.HTMLContentPaster.WpfHtmlRaportPasteService wpfHtmlRaportPasteService = new ReportsWPF.Services.HTMLContentPaster.WpfHtmlRaportPasteService(apiController);
                    wpfHtmlRaportPasteService.GenerateAndInsertToLegislator(reportDataSourceModel.DocumentModel, reportDataSourceModel.UserOptions);
                }

            } catch(Exception ex){
                // Rewraps the error as a plain Exception keeping the original as inner exception.
                WaitFormInternal.HideWaitForm();
                throw new Exception(ex.Message, ex);
            } finally{
                // Runs on every exit from the try block, hiding the wait form and clearing the
                // controller's memory.
                WaitFormInternal.HideWaitForm();
                Plugin.ThisPlugin.GetPluginController().ClearMemory();
            }   

            return this;
        }
    }
}
