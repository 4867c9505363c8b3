using System;
using System.Linq;
using System.Windows.Forms;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport.Indexes;
using GALRIZO.BestiaPlugin.WordAddIn.IndexesServices;
using GALRIZO.BestiaPlugin.WordAddIn.Model;
using GALRIZO.BestiaPlugin.WordAddIn.Services;
using GALRIZO.BestiaPlugin.WordAddIn.Services.ConfigLegislator;
using Solmeren.WindowsForms.Splash.Common;
using VELVENEX.Editor.Plugins.Core.API;
using Word = Microsoft.Office.Interop.Word;

namespace GALRIZO.BestiaPlugin.WordAddIn
{
    /// <summary>
    /// The Word add-in "Finanse Publiczne": the plug-in's reports (budget resolution, budget execution statement,
    /// multi-year financial forecast) made in Word. A document made for a Bestia report (the document variable
    /// "bestiaReportName") starts that report's wizard when it opens.
    /// </summary>
    public sealed partial class ThisAddIn : IThisAddInWrapper
    {
        public const string REPORT_NAME_VARIABLE = "bestiaReportName";

        private const string TITLE = "Finanse Publiczne";

        /// <summary>
        /// The active document; a new one when Word has none open.
        /// </summary>
        public Word.Document Document => Application.Documents.Count > 0 ? Application.ActiveDocument : Application.Documents.Add();

        private void ThisAddIn_Startup(object sender, EventArgs e)
        {
            // The plug-in's report code reads its classification dictionary through Plugin.ThisPlugin.
            new Plugin();
            Application.DocumentOpen += StartReportOfDocument;
            Application.NewDocument += StartReportOfDocument;
        }

        private void ThisAddIn_Shutdown(object sender, EventArgs e)
        {
            Application.DocumentOpen -= StartReportOfDocument;
            Application.NewDocument -= StartReportOfDocument;
        }

        /// <summary>
        /// Which report a document was made for, by its "bestiaReportName" variable.
        /// </summary>
        public static BestiaReportsName GetReportName(Word.Document document)
        {
            foreach (Word.Variable variable in document.Variables)
            {
                if (variable.Name == REPORT_NAME_VARIABLE)
                {
                    switch (variable.Value)
                    {
                        case "GALRIZO_RAPORT_Budżet": return BestiaReportsName.Budged;
                        case "GALRIZO_RAPORT_Sprawozdanie": return BestiaReportsName.BudgedStatement;
                        case "GALRIZO_RAPORT_WPF": return BestiaReportsName.WPF;
                    }
                }
            }
            return BestiaReportsName.None;
        }

        private void StartReportOfDocument(Word.Document document)
        {
            var report = GetReportName(document);
            if (report == BestiaReportsName.None)
            {
                return;
            }
            // The wizard runs once: the variable goes before the report is made.
            foreach (Word.Variable variable in document.Variables.Cast<Word.Variable>().Where(v => v.Name == REPORT_NAME_VARIABLE).ToList())
            {
                variable.Delete();
            }
            new ReportManager(this).StartWizartReport(report);
        }

        /// <summary>
        /// Turns the forecast report's footnote links (fnote://) in the active document into Word footnotes.
        /// </summary>
        public void TestInsertFootnotes1()
        {
            var model = new WizardOutputModelMagic { ModelIndexes = new System.Collections.Generic.List<ModelIndex>() };
            int number = 0;
            foreach (dynamic link in Document.Hyperlinks)
            {
                string address = link.Address;
                if (address != null && address.StartsWith(IndexToFootnoteService.FOOTNOTE_LINK))
                {
                    number++;
                    model.ModelIndexes.Add(new ModelIndex(number) { Id = address.Substring(IndexToFootnoteService.FOOTNOTE_LINK.Length), Text = "Przypis " + number });
                }
            }
            new IndexToFootnoteService().ReplaceUpperIndexToFootnotes1(model, null, Document);
        }

        public void ShowProgressWindow(string title, string message)
        {
            WaitFormInternal.ShowWaitForm(title, message, WaitFormPosition.TopRigth);
        }

        public void ShowErrorMessage(Exception ex)
        {
            ShowErrorMessage(ex.Message);
        }

        public void ShowErrorMessage(string message)
        {
            WaitFormInternal.HideWaitForm();
            MessageBox.Show(message, TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ShowErrorMessage(string message, Exception ex)
        {
            ShowErrorMessage(message + Environment.NewLine + ex.Message);
        }

        /// <summary>
        /// Word shows in its status bar that the add-in is working.
        /// </summary>
        public void BeginNoticeAboutPluginAction()
        {
            Application.StatusBar = TITLE + ": trwa generowanie raportu...";
        }

        public void EndNoticeAboutPluginAction()
        {
            WaitFormInternal.HideWaitForm();
            Application.StatusBar = string.Empty;
        }

        /// <summary>
        /// The controller of the Legislator editor installed on this computer (its folder from the configuration);
        /// null when there is none.
        /// </summary>
        public IController GetLegislatorController()
        {
            return LegislatorController.CreateController(new LegislatorPathService().GetPathToLegislator());
        }
    }
}
