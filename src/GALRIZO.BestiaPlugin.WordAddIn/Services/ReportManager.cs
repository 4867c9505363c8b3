/*
 * Connects the add-in's report commands to the Word document. Each public or internal entry point
 * runs one report service and appends the returned HTML parts to the document through
 * BestiaWordDocumentManager. Errors are reported through the add-in wrapper. Wizard flows open a
 * new document when the current one already has text, while single-report flows insert into the
 * current document. EndNoticeAboutPluginAction runs in a finally block on every path.
 */
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.ReportsWPF.Models.Options;
using GALRIZO.BestiaPlugin.ReportsWPF.Services.HTMLContentPaster;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.WordAddIn.Model;
using GALRIZO.BestiaPlugin.WordAddIn.Services.BugedServices;
using GALRIZO.BestiaPlugin.WordAddIn.Services.StatementServices;
using GALRIZO.BestiaPlugin.WordAddIn.Services.WpfServices;
using VELVENEX.Editor.Plugins.Core.API;
using VELVENEX.Editor.Plugins.Core.Security;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.WordAddIn.Services
{
    public class ReportManager
    {       
        /// <summary>
        /// Bound to the document that was active when this manager was constructed.
        /// </summary>
        private BestiaWordDocumentManager _DocumentManager;

        public IThisAddInWrapper addInWord { get; set; }

        public ReportManager(IThisAddInWrapper addInWord)
        {
            this.addInWord = addInWord;
            _DocumentManager = new BestiaWordDocumentManager(addInWord.Document);
        }

        /// <summary>
        /// Runs the statement wizard. If it returns any parts, the parts are added to the document
        /// in the order returned, and a new document is opened first if the current one has text.
        /// </summary>
        public void StartBudgedStatementWizardReport()
        {
            try
            {              
                StatementWizardReportService source = new StatementWizardReportService();
               var result =  source.Execute();
                
                if (result.Count() > 0)
                {
                    _DocumentManager.CreateNewDocumenttIfCurentDocumentHasText();
                    foreach (WizardOutputModelMagic item in result)
                    {
                        // The progress window is shown again before each part is added.
                        addInWord.ShowProgressWindow("Generowanie raportu", "Przetwarzanie tekstu raportu");
                        _DocumentManager.AddReportToWord(item);
                    }
                }
            }
            catch (Exception ex)
            {
                addInWord.ShowErrorMessage(ex);
            }
            finally
            {
                addInWord.EndNoticeAboutPluginAction();
            }

        }

        internal void GetOptionsDialog()
        {
            var legislatorInstance = GetLegislatorInstance();
            // The options container edits the Word add-in configuration and runs as a modal
            // dialog.
            var wordConfigService = new WordAddInConfigurationServiceImp();
            var optionsFMConteiner = new FmOptionsControllContainer(wordConfigService);
            optionsFMConteiner.ShowDialog();
        }

        /// <summary>
        /// Inserts a single budget report into the current document. The report uses A4 paper, and
        /// its orientation comes from the generated result.
        /// </summary>
        internal void StartBudgedSingleReport()
        {
            try
            {
                addInWord.BeginNoticeAboutPluginAction();
                BudgedSingleReportService budgedSingleReportOptionsService = new BudgedSingleReportService();
                var reportOptions = budgedSingleReportOptionsService.GenerateDocumentFromXMLFIle();
                // Returning inside the try block still runs the finally block, so the notice is
                // ended even when the user cancels.
                if (reportOptions.IsCanceledByUser) { return; }
                // A result that is neither cancelled nor successful inserts nothing. The service
                // has already shown its own message in that case.
                if (reportOptions.IsSuccess)
                {
                    _DocumentManager.AddReportToWord(reportOptions.xmlHtml,
                                                    reportOptions.IsLandscape,
                                                    LegislatorPageSize.A4);
                }
            }
            catch (Exception ex)
            {
                addInWord.ShowErrorMessage(ex);
            }
            finally
            {
                addInWord.EndNoticeAboutPluginAction();

            }
        }

        /// <summary>
        /// Works the same way as StartBudgedSingleReport, but imports a statement XML document
        /// instead of a budget one.
        /// </summary>
        internal void StatementReportSingle()
        {
            try
            {
                addInWord.BeginNoticeAboutPluginAction();
                StatementSingleReportService statementSingleReportOptionsService = new StatementSingleReportService();
                var reportOptions = statementSingleReportOptionsService.ImportXmlDocument();
                if (reportOptions.IsCanceledByUser) { return; }
                if (reportOptions.IsSuccess)
                {
                    _DocumentManager.AddReportToWord(reportOptions.xmlHtml,
                                                    reportOptions.IsLandscape,
                                                    LegislatorPageSize.A4);
                }

            }
            catch (Exception ex)
            {
                addInWord.ShowErrorMessage(ex);
            }
            finally
            {
                addInWord.EndNoticeAboutPluginAction();

            }
        }

        internal void StartWpfSingleReport()
        {
            WpfSingleReport();
        }

        /// <summary>
        /// A license exception gets its own message about the Legislator license. Any other
        /// exception is shown as is.
        /// </summary>
        private void WpfSingleReport()
        {
            try
            {
                IWpfWordWReportSourceService sourceSerive = new WpfWordSingleReportSourceService(GetLegalActAuthorsFromLegislatorController());
                WpfWordAdinWizardReportService generateService = new WpfWordAdinWizardReportService(sourceSerive);
                var wizardReport = generateService.GenerateRaportsPartsToFiles();
                // Parts are added to the current document, without the new-document check that the
                // wizard paths use.
                if (wizardReport.Count() > 0)
                {
                    foreach (WizardOutputModelMagic item in wizardReport)
                    {
                        addInWord.ShowProgressWindow("Generowanie raportu", "Przetwarzanie tekstu raportu");
                        _DocumentManager.AddReportToWord(item);
                    }
                }
                WaitFormInternal.HideWaitForm();
                addInWord.EndNoticeAboutPluginAction();
            }
            catch (InvalidLicenseException)
            {
                addInWord.ShowErrorMessage("Brak licencja na program Legislator. Uruchom VELVENEX Legislator i sprawdź ustawienia w zakładce 'Opcje'.");
                return;
            }
            catch (Exception ex)
            {
                addInWord.ShowErrorMessage(ex);
            }
            finally
            {
                addInWord.EndNoticeAboutPluginAction();
            }
        }

        private IEnumerable<ILegalActAuthor> GetLegalActAuthorsFromLegislatorController()
        {
            try
            {
                throw new InvalidLicenseException("Błąd testujemy");
            }
            catch (InvalidLicenseException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd przy pobieraniu organów wydających z aplikacji Legislator. " + ex.Message, ex);
            }
        }

        private IController GetLegislatorInstance()
        {
            return addInWord.GetLegislatorController();
        }

        internal void StartWpfWizardReport()
        {
            WpfWizardReport();
        }

        /// <summary>
        /// Authors start as an empty list so that generation can still go ahead when reading them
        /// fails for a reason other than the license.
        /// </summary>
        private void WpfWizardReport()
        {
            try
            {
                IEnumerable<ILegalActAuthor> authors = new List<ILegalActAuthor>();

                try
                {
                    authors = GetLegalActAuthorsFromLegislatorController();
                }
                catch (InvalidLicenseException)
                {
                    addInWord.ShowErrorMessage("Brak licencja na program Legislator. Uruchom VELVENEX Legislator i sprawdź ustawienia w zakładce 'Opcje'.");
                    // A license failure stops the whole wizard before any dialog is shown.
                    return;
                }
                catch (Exception ex)
                {
                    // After this message, the wizard continues with the empty author list.
                    addInWord.ShowErrorMessage("Nie udało się pobrać organów wydających z konfiguracji programu Legislator. " + ex.Message, ex);
                }

                IWpfWordWReportSourceService sourceSerive = new WpfWordWizardReportSourceService(authors);
                // The true argument turns on wizard mode, which the service copies into the user
                // options before generation.
                var generateService = new WpfWordAdinWizardReportService(sourceSerive, true);
                var wizardReport = generateService.GenerateRaportsPartsToFiles();
                if (wizardReport.Count() > 0)
                {
                    _DocumentManager.CreateNewDocumenttIfCurentDocumentHasText();
                    foreach (WizardOutputModelMagic item in wizardReport)
                    {
                        addInWord.ShowProgressWindow("Generowanie raportu", "Przetwarzanie tekstu raportu");
                        _DocumentManager.AddReportToWord(item);
                    }
                }
            }
            catch (Exception ex)
            {
                addInWord.ShowErrorMessage(ex);
            }
            finally
            {
                addInWord.EndNoticeAboutPluginAction();
            }
        }

        /// <summary>
        /// The notice is started only after the wizard's dialogs have returned parts. The finally
        /// block ends it on every path, including an empty result.
        /// </summary>
        internal void StartBudgedWizartReport()
        {
            try
            {
                var budgedWizardReportService = new BudgedWizardReportOptionsService();
                var wizardReport = budgedWizardReportService.Execute();
                if (wizardReport.Count() > 0)
                {
                    addInWord.BeginNoticeAboutPluginAction();
                    _DocumentManager.CreateNewDocumenttIfCurentDocumentHasText();                   
                    foreach (WizardOutputModelMagic item in wizardReport)
                    {
                        addInWord.ShowProgressWindow("Generowanie raportu", "Przetwarzanie tekstu raportu");
                        _DocumentManager.AddReportToWord(item);
                    }
                }
            }
            catch (Exception ex)
            {
                addInWord.ShowErrorMessage(ex);
            }
            finally
            {
                addInWord.EndNoticeAboutPluginAction();

            }
        }

        /// <summary>
        /// Dispatches to one of three wizard flows. None and any unknown value do nothing.
        /// </summary>
        internal void StartWizartReport(BestiaReportsName bestiaReportsName)
        {
            switch (bestiaReportsName)
            {                
                case BestiaReportsName.Budged:
                    StartBudgedWizartReport();
                    break;
                case BestiaReportsName.BudgedStatement:
                    StartBudgedStatementWizardReport();
                    break;
                case BestiaReportsName.WPF:
                    StartWpfWizardReport();
                    break;
                case BestiaReportsName.None:
                    break;
                default:
                    break;
            }
        }
    }
}
