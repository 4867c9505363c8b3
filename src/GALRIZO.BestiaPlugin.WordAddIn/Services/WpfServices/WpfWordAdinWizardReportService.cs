/*
 * Turns report options from a WPF source service into report parts for Word. The source service
 * supplies the options, and this class stamps them with its wizard flag. It shows a wait form
 * while the HTML executor renders the parts.
 */
using GALRIZO.BestiaPlugin.Forms;
using Solmeren.WindowsForms.Splash.Common;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.HtmlWizardGenerator;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Visualization;
using GALRIZO.BestiaPlugin.ReportsWPF.Models.Options;
using GALRIZO.BestiaPlugin.ReportsWPF.Services.HTMLContentPaster;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.WordAddIn.Model;
using VELVENEX.Editor.Plugins.Core.API;
using System;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.WordAddIn.Services.WpfServices
{
    public class WpfWordAdinWizardReportService
    {
        private IWpfWordWReportSourceService wizarReportSource;
        /// <summary>
        /// Copied into the user options and also passed to the executor, so both see the same mode.
        /// </summary>
        public bool isWizzard { get; set; }

        /// <summary>
        /// isWizard defaults to false, which gives single-report mode. ReportManager passes true
        /// for the wizard.
        /// </summary>
        public WpfWordAdinWizardReportService(IWpfWordWReportSourceService wizarReportSource, bool isWizard = false)
        {
            this.wizarReportSource = wizarReportSource;
            isWizzard = isWizard;
        }

        public List<WizardOutputModelMagic> GenerateRaportsPartsToFiles()
        {
            List<WizardOutputModelMagic> creatorOutput = new List<WizardOutputModelMagic>();
            try
            {
                var options = wizarReportSource.GetOptionsWizzardReport();
                // A user cancel returns the empty list before the wait form is shown.
                if (options.IsUserCaneled)
                {
                    return creatorOutput;
                }
                options.UserOptions.IsWizzard = isWizzard;


                WaitFormInternal.ShowWaitForm("Finanse Publiczne", "Generowaie raportu", WaitFormPosition.TopRigth);               
                WpfReportWordAdinWizartHtml executor = new WpfReportWordAdinWizartHtml();
                creatorOutput = executor.GetReportParts(options, isWizzard);
            }
            catch (Exception ex)
            {
                WaitFormInternal.HideWaitForm();
                throw ex;             
            }
            finally
            {
                WaitFormInternal.HideWaitForm();
            }
            return creatorOutput;
        }

    }
}
