/*
 * Handles the add-in's ribbon tab. On load it adjusts the tab caption and creates one
 * ReportManager bound to the add-in, and most button handlers simply forward to that manager's
 * wizard, single-report or options methods. Every manager-based handler relies on Load having run
 * first, because manager is assigned only there. Two handlers write and read a document variable
 * named bestiaReportName.
 */
using System.Diagnostics;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using GALRIZO.BestiaPlugin.WordAddIn.Services;

namespace GALRIZO.BestiaPlugin.WordAddIn
{
    public partial class BestiaRibbon
    {
        private ReportManager manager;
        /// <summary>
        /// Caches the version check; null means the host version has not been read yet.
        /// </summary>
        private bool? m_IsWord2013;

        private void BestiaRibbon_Load(object sender, RibbonUIEventArgs e)
        {
            // On a host whose product major version is 15, the tab caption is switched to upper
            // case.
            if (IsWord2013())
            {
                tab1.Label = "FINANSE PUBLICZNE";
            }

            manager = new ReportManager(Globals.ThisAddIn);
        }

        private void btnBudgedCreator_Click(object sender, RibbonControlEventArgs e)
        {
            manager.StartBudgedWizartReport();
        }

        private void btnOptions_Click(object sender, RibbonControlEventArgs e)
        {
            manager.GetOptionsDialog();
        }

        private void btnBudgedStatementCreator_Click(object sender, RibbonControlEventArgs e)
        {
            manager.StartBudgedStatementWizardReport();
        }

        private void btnSelectBudgedReport_Click(object sender, RibbonControlEventArgs e)
        {
            manager.StartBudgedSingleReport();
        }

        private void btnSelectStatementReport_Click(object sender, RibbonControlEventArgs e)
        {
            manager.StatementReportSingle();
        }

        private void btnAbout_Click(object sender, RibbonControlEventArgs e)
        {
            // The using block disposes the form once the modal dialog closes.
            using (FmAbout f = new FmAbout())
            {
                f.ShowDialog();
            }
        }

        private void WpfSingleRaport_Click(object sender, RibbonControlEventArgs e)
        {
            manager.StartWpfSingleReport();
        }

        private void WpfWizard_Click(object sender, RibbonControlEventArgs e)
        {
            manager.StartWpfWizardReport();
        }

        private void btnTestFindHyperlinks_Click(object sender, RibbonControlEventArgs e)
        {
            Globals.ThisAddIn.TestInsertFootnotes1();
        }

        private void button1_Click(object sender, RibbonControlEventArgs e)
        {
            // Stores the report type in the active document's variables, where button2_Click looks
            // it up by the same name.
            Globals.ThisAddIn.Document.Variables.Add("bestiaReportName", "GALRIZO_RAPORT_WPF");
        }

        private void button2_Click(object sender, RibbonControlEventArgs e)
        {
            foreach (Microsoft.Office.Interop.Word.Variable v in Globals.ThisAddIn.Document.Variables)
            {
                // The string comparison is ordinal and case-sensitive.
                if (v.Name == "bestiaReportName")
                {
                    System.Console.WriteLine(v.Value);
                }
            }
        }

        private bool IsWord2013()
        {
            if (m_IsWord2013.HasValue)
                return m_IsWord2013.Value;

            // Reads the major product version of the running host executable. For example, 15
            // caches true and 16 caches false.
            int major = FileVersionInfo.GetVersionInfo(Process.GetCurrentProcess().MainModule.FileName).ProductMajorPart;
            m_IsWord2013 = (major == 15);
            return m_IsWord2013.Value;
        }
    }
}
