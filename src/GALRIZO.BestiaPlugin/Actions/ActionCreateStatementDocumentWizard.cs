/*
 * Imports a budget-execution statement as a new document in the host editor, following the same
 * chain as the budget-resolution wizard. The source XML is loaded into a statement package with
 * its units, and that package prefills the metadata form. The package then feeds the report-part
 * manager that the options dialog edits. After OK, the parts selected in that manager are
 * generated into XML, which the controller turns into a temporary package. The source XML is then
 * stored in that package and it is loaded. Unlike the budget wizard, no Excel files are added and
 * the loaded data is not validated here.
 */
using GALRIZO.BestiaPlugin.Enums;
using Solmeren.WindowsForms.Splash.Common;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Properties;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.VELVENEX;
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
 public class ActionCreateStatementDocumentWizard : IPluginLegislatorAction
 {
  #region plugin buttons 

  public string Caption
  {
   get
   {
    return "Importuj sprawozdanie z wykonania budżetu";
   }
  }

  public string Description
  {
   get
   {
    return "Tworzy nowe sprawozdanie z wykonania budżetu na podstawie pliku XML BESTI@ i wybranych opcji importu";
   }
  }

  public Bitmap Icon16
  {
   get
   {
    return Resources.BudgetReport32;
   }
  }

  public Bitmap Icon32
  {
   get
   {
    return Resources.BudgetReport32;
   }
  }

  public Bitmap Icon48
  {
   get
   {
    return Resources.BudgetReport48;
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
   // Outside the try block, so an unregistered plugin throws without the finally cleanup.
   if(!Plugin.ThisPlugin.IsRegister){
    throw new Exception(String.Format("Dodatek \"{0}\" nie został zarejestrowany! Skontaktuj się z Firma Przykładowa Sp. z o. w celu zakupienia dodatku.", Plugin.ThisPlugin.PluginName));
   }
   try {
    StatementPackageMetricFormsArgDataService statementPackageMetricFormsArgDataService = new StatementPackageMetricFormsArgDataService();
    IController apiController = Plugin.ThisPlugin.GetPluginController();
    BestiaXMLFileRepoService bestiaXMLFileRepoService = new BestiaXMLFileRepoService(apiController);
    string xmlFilePath = bestiaXMLFileRepoService.GetPathToBestiaXMLShowDialog();
    // A path that does not name an existing file skips the import and falls through to return
    // this.
    if(File.Exists(xmlFilePath)){
     PluginConfigFileService pluginConfigFileService = new PluginConfigFileService(apiController.GetDefaultConfigurationDirectory());
     Plugin.ThisPlugin.ClassificationDictionariesPackageService.Validate();
     // Reads the settings property and discards the value; the getter runs at this point, before
     // the package is loaded, so any exception it throws surfaces here and is rewrapped by the
     // catch.
     _ = pluginConfigFileService.PluginSettings;
     StatementPositionWithUnitLoaderService statementLoaderService = new StatementPositionWithUnitLoaderService();
     ReportsStatemants.Model.StatementPackage statementPackage = statementLoaderService.GetStatementPackageWithUnits(xmlFilePath);
     // The metadata form's defaults come from the loaded package together with the controller's
     // authors, not from a separate header read.
     MetricFormsDataArg metricFormsDataArg = statementPackageMetricFormsArgDataService.GetMetricFormsDataArgs(statementPackage, apiController.GetAuthors());
     
     MetricCreatorFormDataServiceImp metricDataFormMenagger = new MetricCreatorFormDataServiceImp();
     MetricCreatorFormResponse legalActMetricResponse = metricDataFormMenagger.GetMetricData(metricFormsDataArg);
     // Cancelling the metadata form stops before the options dialog; the finally block still
     // clears the controller's memory.
     if(legalActMetricResponse.IsCanceledAction){
      return this;
     }
     LicenseValidatorService licenseValidatorService = new LicenseValidatorService();
     // The manager is handed to the dialog below and read again after it closes, so the dialog's
     // choices reach generation through this same instance.
     Model.BudgedCreator.StatementCreatorReportPartManager statementCreatorReportPartManager = new Model.BudgedCreator.StatementCreatorReportPartManager(statementPackage, pluginConfigFileService.PluginSettings.CreaatorStatementOptionConfiguraiton);
     FmStatementReportDialog fmBudgedReportOptions = new FmStatementReportDialog(statementCreatorReportPartManager, pluginConfigFileService, licenseValidatorService);
     
     if (fmBudgedReportOptions.ShowDialog() == DialogResult.OK) {
      
      WaitFormInternal.ShowWaitForm(Plugin.ThisPlugin.PluginName, "Generowanie raportu", WaitFormPosition.Center);
      // Parts are taken from the manager, not from the dialog, after OK.
      List<Model.BudgedCreator.CreatorStatementReportPart> creatorReportParts = statementCreatorReportPartManager.GetReportPartsToGenerate();
      // The generator gets a fresh default configuration instead of the plugin settings; only the
      // part selection reflects user options.
      StatementReportPartsGenerator statementReportParts = new StatementReportPartsGenerator(new StatementConfiguration());
      
      System.Xml.Linq.XElement xmlDocumentResponse = statementReportParts.GetXMLDocument(creatorReportParts, legalActMetricResponse.LegalActMetric, statementPackage);
      // Saved to a temporary file because the controller converts from a file path.
      string pathToGeneratedXMLFile = bestiaXMLFileRepoService.SaveGeneratedLegalActXMLToTempFolder(xmlDocumentResponse);
      WaitFormInternal.ShowWaitForm(Plugin.ThisPlugin.PluginName, "Tworzenie dokumentu programu Legislator", WaitFormPosition.Center);

      string tempLegalActFile = bestiaXMLFileRepoService.GetTempSaveFilePath();
      apiController.CreateDocumentBasedOnXmlFile(pathToGeneratedXMLFile, tempLegalActFile);
      
      // The controller's result is confirmed only by the output file existing; otherwise a
      // FileNotFoundException names the expected path.
      if(File.Exists(tempLegalActFile)){
       bestiaXMLFileRepoService.SaveBestiaXMLInZipxFile(tempLegalActFile, xmlFilePath);
       
       // The wait form is hidden before loading, so it does not stay over the opened document.
       WaitFormInternal.HideWaitForm();
       apiController.LoadZipxFile(tempLegalActFile);
      }else {
       throw new FileNotFoundException("Nie udało się utworzyć aktu prawnego w formacie ZIPX!", tempLegalActFile);
      }
     }
    }
   } catch(Exception ex){
    // Rewraps the error as a plain Exception with the original as inner exception.
    WaitFormInternal.HideWaitForm();
    throw new Exception(ex.Message, ex);
   } finally{
    // Runs on every exit from the try block, including the cancel return, hiding the wait form and
    // clearing the controller's memory.
    WaitFormInternal.HideWaitForm();
    Plugin.ThisPlugin.GetPluginController().ClearMemory();
   }   
   return this;
  }
 }
}
