/*
 * Imports a budget resolution as a new document in the host editor, driven from a toolbar button.
 * Execute runs one fixed chain: the user picks a source XML file, the header prefills a metadata
 * form, and the file is imported and validated. The user then chooses report parts, XML is
 * generated, and the controller turns it into a temporary package. The source XML and the
 * generated Excel files are added to that package before it is loaded. A cancel or failed
 * validation returns early.
 */
using GALRIZO.BestiaPlugin.Enums;
using Solmeren.WindowsForms.Splash.Common;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.Model.Config;
using GALRIZO.BestiaPlugin.Properties;
using GALRIZO.BestiaPlugin.ReportsBudged.Service;
using GALRIZO.BestiaPlugin.ReportsBudged.Service.VELVENEXCreator;
using GALRIZO.BestiaPlugin.Service;
using VELVENEX.Editor.Plugins.Core;
using VELVENEX.Editor.Plugins.Core.API;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace GALRIZO.BestiaPlugin.Actions
{
 public class ActionCreateBudgedDocumentWizard : IPluginLegislatorAction
 {
  #region plugin buttons 
  /// <summary>
  /// The properties in this region only describe the toolbar button to the host; none of them
  /// depends on plugin state, so the button is always shown and enabled.
  /// </summary>
  public string Caption
  {
   get
   {
    return "Importuj uchwałę budżetową";
   }
  }

  public string Description
  {
   get
   {
    return "Tworzy nową, kompletną, uchwałę budżetową na podstawie pliku XML BESTI@ i wskazanych przez użytkownika opcji importu.";
   }
  }

  public Bitmap Icon16
  {
   get
   {
    return Resources.Budget32;
   }
  }

  public Bitmap Icon32
  {
   get
   {
    return Resources.Budget32;
   }
  }

  public Bitmap Icon48
  {
   get
   {
    return Resources.Budget48;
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

  public string MoreInfoUrl
  {
   get
   {
    return "http://www.vendor.example/dodatek-bestia";
   }
  }

  public int ButtonOrder {
   get {
    return 1;
   }
  }

  #endregion plugin buttons
  public object Execute()
  {
   // This check sits outside the try block, so an unregistered plugin throws straight to the host
   // and the finally cleanup does not run.
   if(!Plugin.ThisPlugin.IsRegister){
    throw new Exception(String.Format("Dodatek \"{0}\" nie został zarejestrowany! Skontaktuj się z Firma Przykładowa Sp. z o. w celu zakupienia dodatku.", Plugin.ThisPlugin.PluginName));
   }
   try {
    IController apiController = Plugin.ThisPlugin.GetPluginController();
    BestiaXMLFileRepoService bestiaXMLFileRepoService = new BestiaXMLFileRepoService(apiController);
    string xmlFilePath = bestiaXMLFileRepoService.GetPathToBestiaXMLShowDialog();
    // When the chosen path does not name an existing file, nothing is imported and control falls
    // through the finally block to return this.
    if(File.Exists(xmlFilePath)){
     PluginConfigFileService pluginConfigFileService = new PluginConfigFileService(apiController.GetDefaultConfigurationDirectory());
     // Dictionary validation runs before any import work; if it throws, the catch below rewraps
     // the error and the finally still clears the controller's memory.
     Plugin.ThisPlugin.ClassificationDictionariesPackageService.Validate();
     BudgedImporter budgedImporter = new BudgedImporter();
     BudgedHeader budgedHeader = budgedImporter.GetHeader(xmlFilePath);
     MetricFormsDataArg metricFormsDataArg = GetFormDataArgs(apiController);

     // With no header, the form keeps the defaults from GetFormDataArgs: a resolution type, an
     // empty title and the controller's author list, with no date, number or author prefilled.
     if(budgedHeader!=null){
      metricFormsDataArg.LegalActDate = budgedHeader.ActDate;
      metricFormsDataArg.LegalActNumber = budgedHeader.ActNumber;
      metricFormsDataArg.Author = budgedHeader.LegalBody;
     }

     MetricCreatorFormDataServiceImp metricDataFormMenagger = new MetricCreatorFormDataServiceImp();
     MetricCreatorFormResponse legalActMetricResponse = metricDataFormMenagger.GetMetricData(metricFormsDataArg);
     // Cancelling the metadata form ends the action before the full import, so the file is read in
     // full only after the user confirms.
     if(legalActMetricResponse.IsCanceledAction){
      return this;
     }

     // The full import applies the paragraph options from the plugin settings in the configuration
     // directory, so changing those settings changes which positions reach the model.
     BudgedImportedDataModel preImportBudgedData = budgedImporter.GetImportedAndProcesedModel(xmlFilePath, pluginConfigFileService.PluginSettings.GetActiveParagrafOptions);

                    // A failed validation shows its message in an error box and stops here, before
                    // the options dialog, so no document is created.
                    if(!preImportBudgedData.ValidatinResult.IsValid) {
      WaitFormInternal.HideWaitForm();
      MessageBox.Show(preImportBudgedData.ValidatinResult.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
      return this;
     }

                    BudgedCreatorSourceService budgedCreatorSourceService = new BudgedCreatorSourceService(preImportBudgedData);

                    LicenseValidatorService licenseValidatorService = new LicenseValidatorService();

                    FmBudgedReportZipxOptions fmBudgedReportOptions = new FmBudgedReportZipxOptions(budgedCreatorSourceService,(ICreatorOptionsConfiguration) pluginConfigFileService.PluginSettings.CreatorBudgedOptionConfiguraiton, (ILicenseValidatorService)licenseValidatorService);

     if (fmBudgedReportOptions.ShowDialog() == DialogResult.OK)
     {
      // The report parts are read from the dialog only after OK; closing it any other way skips
      // generation and falls through to return this.
      List<CreatorReportPart> creatorReportParts = fmBudgedReportOptions.ReportPartsConfiguration;
      VelvenexDocumentXMLCreatorService velvenexDocumentCreator = new VelvenexDocumentXMLCreatorService(apiController);

      WaitFormInternal.ShowWaitForm(Plugin.ThisPlugin.PluginName, "Generowanie raportu", WaitFormPosition.Center);
      Actions.Wizzards.GeneratorResponse xmlDocumentResponse = velvenexDocumentCreator.GetXMLDocument(creatorReportParts, legalActMetricResponse.LegalActMetric);
      // The generated XML goes to a temporary file because the controller builds the document from
      // a file path, not from the in-memory XML.
      string pathToGeneratedXMLFile = bestiaXMLFileRepoService.SaveGeneratedLegalActXMLToTempFolder(xmlDocumentResponse.Xml);
      WaitFormInternal.ShowWaitForm(Plugin.ThisPlugin.PluginName, "Tworzenie dokumentu w programie Legislator", WaitFormPosition.Center);
      string tempLegalActFile = bestiaXMLFileRepoService.GetTempSaveFilePath();
      apiController.CreateDocumentBasedOnXmlFile(pathToGeneratedXMLFile, tempLegalActFile);
      // The controller's conversion is confirmed only by the output file existing; if it is
      // missing, a FileNotFoundException is thrown with that path.
      if(File.Exists(tempLegalActFile)){
       // Both additions write into the temporary package, so they must finish before LoadZipxFile
       // opens it.
       bestiaXMLFileRepoService.SaveBestiaXMLInZipxFile(tempLegalActFile, xmlFilePath);
       bestiaXMLFileRepoService.AddExcelFilesToZipx(tempLegalActFile, xmlDocumentResponse.FilesExcel);
       
       WaitFormInternal.HideWaitForm();
       apiController.LoadZipxFile(tempLegalActFile);
      }else {
       throw new FileNotFoundException("Nie udało się utworzyć aktu prawnego w formacie ZIPX!", tempLegalActFile);
      }
     }
    }
   } catch(Exception ex){
    // Rethrows as a plain Exception with the same message and the original as inner exception,
    // after hiding any wait form still on screen.
    WaitFormInternal.HideWaitForm();
    throw new Exception(ex.Message, ex);
   } finally{
    // Runs on every exit from the try block, including the early returns, so the wait form is
    // hidden and the controller's memory cleared each time.
    WaitFormInternal.HideWaitForm();
    Plugin.ThisPlugin.GetPluginController().ClearMemory();
   }   
   return this;
  }

  /// <summary>
  /// Supplies the metadata form's defaults; the header fields set in Execute are applied on top of
  /// this object.
  /// </summary>
  private MetricFormsDataArg GetFormDataArgs(IController apiController){
   return new MetricFormsDataArg(){
    LegalActType = LegalActType.uchwala,
    LegalActTitle = string.Empty,
    Authors = apiController.GetAuthors()
   };
  }
 }
}
