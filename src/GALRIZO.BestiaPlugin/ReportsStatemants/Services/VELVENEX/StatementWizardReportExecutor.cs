/*
 * Renders one report part by asking a generator factory for the part's generator, merging the
 * part's control options into the shared configuration, and running the generator against a
 * statement package. One overload appends the resulting XML into a caller's container and returns
 * the landscape flag; the other returns HTML output and the flag together. Both throw when a
 * generator exists but the package is null.
 */
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Model;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.VELVENEX
{
    public class StatementWizardReportExecutor
    {
        public IStatementWizardGeneratorFactory reportFactory { get; set; }

        public IStatementConfiguration configuration { get; set; }

        public StatementWizardReportExecutor(IStatementWizardGeneratorFactory reportFactory, IStatementConfiguration configuration)
        {
            this.reportFactory = reportFactory;
            this.configuration = configuration;
        }

        /// <summary>
        /// Uses StatementWizardGeneratorFactory by default; the other constructor lets a different
        /// factory be supplied.
        /// </summary>
        public StatementWizardReportExecutor(IStatementConfiguration configuration)
         : this(new StatementWizardGeneratorFactory(), configuration)
        { }

        public bool GetReportXMLFromReportService(ICreatorReportPartStatement item, XElement reportContainer, StatementPackage package)
        {
            bool isLandscape = false;
            IStatementHtmlGenerator htmlGenerator = reportFactory.CreateStetementGeneratorFactoryForReport(item);
            if (htmlGenerator is not null)
            {
                // The options are merged into the configuration shared by every part this executor
                // renders, and this happens before the package check, so the merge has already
                // taken place when the exception is thrown.
                configuration.MargeOptions(item.GetControlOptions());
                if (package == null)
                {
                    throw new System.Exception("Nie przekazano paczki sprawozdań");
                }
                // IsLandscape is read before rendering; when no generator exists the method
                // returns false and reportContainer is left unchanged.
                isLandscape = htmlGenerator.IsLandscape;
                XElement reportElement = htmlGenerator.GetXMLReport(package, configuration);
                reportContainer.Add(reportElement);                
            }

            return isLandscape;
        }
  
        public WizardOutputModelMagic GetReportXMLFromReportService(ICreatorReportPartStatement item, StatementPackage package)
        {
            // Starts as portrait with no ReportResult, which is what callers get back when no
            // generator matches the part.
            WizardOutputModelMagic reportResut_IsLandscape = new();
            reportResut_IsLandscape.IsLanscapce = false;
            IStatementHtmlGenerator htmlGenerator = reportFactory.CreateStetementGeneratorFactoryForReport(item);
            if (htmlGenerator is not null)
            {
                configuration.MargeOptions(item.GetControlOptions());
                if (package == null)
                {
                    throw new System.Exception("Nie przekazano paczki sprawozdań");
                }
                reportResut_IsLandscape.IsLanscapce = htmlGenerator.IsLandscape;
                reportResut_IsLandscape.ReportResult = htmlGenerator.GetHtmlWizardReport(package, configuration);
            }

            return reportResut_IsLandscape;
        }

    }
}
