/*
 * Builds a multi-year financial forecast resolution from a source XML file and opens it as a new
 * document. The data-source service gets the controller's authors and both reads the file and asks
 * the user for options. Its model drives a generator that produces the document XML together with
 * an attachment name. The controller converts that XML into a temporary package. An RTF
 * explanation, if present, and the source XML are written into the package before it is loaded.
 */
using GALRIZO.BestiaPlugin.Enums;
using Solmeren.WindowsForms.Splash.Common;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Properties;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.ReportsWPF.Services;
using GALRIZO.BestiaPlugin.Service;
using VELVENEX.Editor.Plugins.Core;
using VELVENEX.Editor.Plugins.Core.API;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml.Linq;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.Actions
{
 public class ActionWPFDocumentWizard : IPluginLegislatorAction
 {
    #region plugin buttons 

    public string Caption
    {
        get
        {
            return "Importuj WPF";
        }
    }

    public string Description
    {
        get
        {
                return "Tworzy raport wieloletniej prognozy finansowej WPF";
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
            return ActionButtonLocation.Toolbar;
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

    public int ButtonOrder {
        get {
            return 3;
        }
    }


    public string MoreInfoUrl
    {
        get
        {
            return "http://www.vendor.example/dodatek-bestia";
        }
    }

    #endregion plugin buttons
    public object Execute()
    {

            // Outside the try block, so an unregistered plugin throws without the finally cleanup.
            if(!Plugin.ThisPlugin.IsRegister){
                throw new Exception(String.Format("Dodatek \"{0}\" nie został zarejestrowany! Skontaktuj się z Firma Przykładowa Sp. z o. w celu zakupienia dodatku.", Plugin.ThisPlugin.PluginName));
            }
            
            try {
                IController apiController = Plugin.ThisPlugin.GetPluginController();
                BestiaXMLFileRepoService bestiaXMLFileRepoService = new BestiaXMLFileRepoService(apiController);
                // Authors are fetched before the file dialog because the data-source service is
                // constructed with them.
                IEnumerable<ILegalActAuthor> authors = apiController.GetAuthors();

                string xmlFilePath = bestiaXMLFileRepoService.GetPathToBestiaXMLShowDialog();
                // A path that does not name an existing file skips generation and falls through to
                // return this.
                if(File.Exists(xmlFilePath)){
                    WpfReportDataSourceService reportDataSourceService = new WpfReportDataSourceService(authors);
                    WpfDataSourceModel reportDataSourceModel = reportDataSourceService.GetReportSource(xmlFilePath);
                    
                    // A user cancel returns null rather than this; the finally block still hides
                    // the wait form and clears the controller's memory.
                    if(reportDataSourceModel.IsUserCaneled){
                        return null;
                    }

                    // A validation result of type PositionsDoNotExist is tolerated and generation
                    // continues; any other invalid result shows its message and stops. For
                    // example, an invalid result of that type proceeds, while an invalid result of
                    // another type returns this.
                    if(!reportDataSourceModel.ValidatinResult.IsValid && reportDataSourceModel.ValidatinResult.Type != ValidationModelResultType.PositionsDoNotExist) {
                        WaitFormInternal.HideWaitForm();
                        MessageBox.Show(reportDataSourceModel.ValidatinResult.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return this;
                    }
                    XmlGeneratorCommonHelper xmlGeneratorCommonHelper = new XmlGeneratorCommonHelper();
                    WPFVelvenexReportPartGeneratorService wPFVelvenexReportPartGeneratorService = new WPFVelvenexReportPartGeneratorService( new WpFRootDocumentGenerator(apiController), xmlGeneratorCommonHelper);
                    WaitFormInternal.ShowWaitForm(Plugin.ThisPlugin.PluginName, "Generowaie uchwały", WaitFormPosition.Center);
                    // The response carries both the document XML and the attachment name used for
                    // the explanation below, so the same response object is used in both places.
                    ReposneGeneratWpf velvenexResponsgeWpf = wPFVelvenexReportPartGeneratorService.GenerateVELVENEXReport(reportDataSourceModel);
                    XElement velvenexWpfResponse = velvenexResponsgeWpf.Document;

                    // Saved to a temporary file because the controller converts from a file path.
                    string pathToGeneratedWPFXMLFile = bestiaXMLFileRepoService.SaveGeneratedLegalActXMLToTempFolder(velvenexWpfResponse);
                    WaitFormInternal.ShowWaitForm(Plugin.ThisPlugin.PluginName, "Przetwarzanie pliku wynikowego XML",WaitFormPosition.Center);
                    string tempLegalActFile = bestiaXMLFileRepoService.GetTempSaveFilePath();
                    apiController.CreateDocumentBasedOnXmlFile(pathToGeneratedWPFXMLFile, tempLegalActFile);

                    // The explanation is written into the package produced by the controller; an
                    // empty or null RTF string adds no attachment.
                    if(!string.IsNullOrEmpty(reportDataSourceModel.DocumentModel.ExplanationRTF)){
                        WaitFormInternal.ShowWaitForm(Plugin.ThisPlugin.PluginName, "Zapis załącznika z objaśnieniami do WPF", WaitFormPosition.Center);
                        bestiaXMLFileRepoService.AddRftAttachmentToZipx(reportDataSourceModel.DocumentModel.ExplanationRTF, tempLegalActFile, velvenexResponsgeWpf.GetAttachmentName());
                    }
                    
                    // The package is checked only after the optional attachment step; a missing
                    // file raises FileNotFoundException with the expected path.
                    if(File.Exists(tempLegalActFile)){
                        bestiaXMLFileRepoService.SaveBestiaXMLInZipxFile(tempLegalActFile, xmlFilePath);
                        WaitFormInternal.HideWaitForm();
                        apiController.LoadZipxFile(tempLegalActFile);
                    }else {
                        throw new FileNotFoundException("Nie udało się utworzyć aktu prawnego w formacie ZIPX!", tempLegalActFile);
                    }
                }
            } catch(Exception ex){
                // Rewraps as a plain Exception keeping the original as inner exception.
                WaitFormInternal.HideWaitForm();
                throw new Exception(ex.Message, ex);
            } finally{
                // Runs on every exit, including the early returns, hiding the wait form and
                // clearing the controller's memory.
                WaitFormInternal.HideWaitForm();
                Plugin.ThisPlugin.GetPluginController().ClearMemory();
            }   

            return this;
    }
 }
}
