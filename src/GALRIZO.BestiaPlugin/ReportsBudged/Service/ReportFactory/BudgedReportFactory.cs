/*
 * Routes one creator report part to the generator for its element kind, appends the generated XML
 * into the container passed in by the caller, and returns that container inside a
 * ReportPartItemResult. Excel attachment parts skip this routing and go to a separate attachment
 * generator, which is given a temp folder path fixed per factory instance. Expense reports also
 * use LandscapeSectionManager, whose two calls must bracket the addition of the container:
 * AddLandscapeIfNeeded before it and CloseLandcapeIfNeeded after it. Several generators throw
 * ArgumentException when the part's control options are missing or are not of the interface they
 * expect.
 */
using GALRIZO.BestiaPlugin.Enums;
using EnumerationsXML = GALRIZO.BestiaPlugin.Enums.EnumerationsXML;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Models;
using GALRIZO.BestiaPlugin.ReportsBudged.Service.AssignedTaskReport;
using GALRIZO.BestiaPlugin.ReportsBudged.Service.CapitalExpenditure;
using GALRIZO.BestiaPlugin.ReportsBudged.Service.ExpenseReports.Vertical;
using GALRIZO.BestiaPlugin.ReportsBudged.Service.IncomeReports;
using GALRIZO.BestiaPlugin.ReportsBudged.Service.RevenuesExpenditures;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Service.ExpenseReports;
using VELVENEX.Editor.Plugins.Core.API;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.ReportsBudged.Service.AlcoholReport;
using System.IO;
using GALRIZO.BestiaPlugin.Controls.Reports;

namespace GALRIZO.BestiaPlugin.ReportsBudged.Service.ReportFactory
{
    /// <summary>
    /// Holds no per-report state apart from the temp folder path, so one instance can build many
    /// parts in turn, and all of their Excel attachments share that folder.
    /// </summary>
    public class BudgedReportFactory
    {
        private IController apiController;

        /// <summary>
        /// Only the path is built in the constructor. Nothing in this class creates or deletes the
        /// folder.
        /// </summary>
        private string tempPath = String.Empty;
        public BudgedReportFactory(IController apiController)
        {
            this.apiController = apiController;
            // Each factory gets its own GUID-named subfolder under the default temp directory, so
            // generated attachment files from different factories do not share a folder.
            tempPath = Path.Combine(apiController.GetDefaultTempDirectory(), System.Guid.NewGuid().ToString());
        }

        /// <summary>
        /// Excel attachment parts skip the element switch entirely and go to the attachment
        /// generator, which writes into the per-instance temp folder. An element with no matching
        /// case returns null, so callers must handle a null result.
        /// </summary>
        public ReportPartItemResult GetReportXMLFromReportService(CreatorReportPart reportPart, XElement reportContainer)
        {
            if (reportPart.GenerateOutputKind == GenerateOutputKind.BinaryAtachmentExcel)
            {
                var reportGenerator = BudgedReportAttachmentGeneratorFactory.GetBudgedGenerator(reportPart);
                var itemResult = reportGenerator.GenerateReport(reportPart, tempPath);
                // The attachment generator never receives the container, so it goes into the
                // result untouched, after whatever the generator put there.
                itemResult.Add(reportContainer);
                return itemResult;
            }

            // BudgedText has no case here and falls through to null. That part is fetched
            // separately through GetReportPartBudgedText.
            switch (reportPart.ReportElement)
            {
                case BudgedCreatorReportElement.AlcoholPrograme:
                    return GenerateReportAlcoholPrograme(reportPart, reportContainer);

                case BudgedCreatorReportElement.AssignedTaskVariantII:
                    return GeneratereportTaskAssignedVariantII(reportPart, reportContainer);

                case BudgedCreatorReportElement.AssignedTaskExpense:
                    return GenerateReportAssignedTaskExpense(reportPart, reportContainer);

                case BudgedCreatorReportElement.AssignedTaskIncome:
                    return GenerateReportAssignedTaskIncome(reportPart, reportContainer);

                case BudgedCreatorReportElement.CapitalExpenditures:
                    return GenerateReportCapitalExpenditures(reportPart, reportContainer);

                case BudgedCreatorReportElement.Expense:
                    return GenerateReportExpense(reportPart, reportContainer);

                case BudgedCreatorReportElement.Income:
                    return GenerateReportIncome(reportPart, reportContainer);

                // RevenueExpenditaries and Revenue both go to the same generator.
                case BudgedCreatorReportElement.RevenueExpenditaries:
                    return GenerateReportRevenue(reportPart, reportContainer);

                case BudgedCreatorReportElement.Revenue:
                    return GenerateReportRevenue(reportPart, reportContainer);

                case BudgedCreatorReportElement.Expenditaries:
                    return GenerateReportExpenditaries(reportPart, reportContainer);
            }

            return null;
        }
        /// <summary>
        /// Vertical format means portrait, so a landscape section is needed only when
        /// ReportFormatVertical is false.
        /// </summary>
        private static bool IsRequiredToAddLandscapeSectionForRaport(IGenerateReportFormOptionsExpense reportOptions)
        {
            return reportOptions.ReportFormatVertical == false;
        }

        /// <summary>
        /// Picks out the budget text part, which the element switch does not handle.
        /// </summary>
        public CreatorReportPart GetReportPartBudgedText(List<CreatorReportPart> reportPartsToCreate)
        {
            // Single throws if there is no BudgedText part, or if there is more than one.
            return reportPartsToCreate.Where(row => row.ReportElement == BudgedCreatorReportElement.BudgedText).Single();
        }

        /// <summary>
        /// Variant II needs only the part's positions. No control options are read, so it cannot
        /// fail on missing configuration here.
        /// </summary>
        private ReportPartItemResult GeneratereportTaskAssignedVariantII(CreatorReportPart reportPart, XElement reportContainer)
        {
            var result = new ReportPartItemResult(reportPart);

            var exporter = new ReportServiceTaskAssignedVariantII(reportPart.Positions);
            reportContainer.Add(exporter.GetReportVelvenexXml());

            result.Add(reportContainer);

            return result;
        }
        /// <summary>
        /// The raw control options are passed on unchecked. Any type checking, and the handling of
        /// null, is left to ReportServiceRevenueExpenditaries.
        /// </summary>
        private ReportPartItemResult GenerateReportRevenue(CreatorReportPart reportPart, XElement reportContainer)
        {
            var result = new ReportPartItemResult(reportPart);
            var reportExporter = new ReportServiceRevenueExpenditaries(reportPart.Positions);
            reportContainer.Add(reportExporter.GetWizardVELVENEXReport(reportPart.GetControlOptions()));
            result.Add(reportContainer);
            return result;
        }
        /// <summary>
        /// Income options are passed as the raw control object, so unlike the expense path nothing
        /// here throws on missing options.
        /// </summary>
        private ReportPartItemResult GenerateReportIncome(CreatorReportPart reportPart, XElement reportContainer)
        {
            ReportPartItemResult result = new ReportPartItemResult(reportPart);
            // This branch cannot run when called through GetReportXMLFromReportService, because
            // Excel parts return earlier.
            if (reportPart.GenerateOutputKind == GenerateOutputKind.BinaryAtachmentExcel)
            {
                result.Add(reportContainer);
                return result;
            }
            var reportService = new ReportServiceIncome(reportPart.Positions);
            reportContainer.Add(reportService.GenerateReportVELVENEX(reportPart.GetControlOptions()));
            result.Add(reportContainer);
            return result;
        }
        /// <summary>
        /// Throws ArgumentException when the part has no control options, or when the options
        /// cannot be extracted as expense options. A landscape section is used only when the
        /// vertical format is off.
        /// </summary>
        private ReportPartItemResult GenerateReportExpense(CreatorReportPart reportPart, XElement reportContainer)
        {
            var result = new ReportPartItemResult(reportPart);

            // The extractor casts the part's control options to the expense options interface. A
            // null from it is treated the same way as having no options at all.
            var optionsExtractor = new BudgedRaportPartsControlsOptionsExtractor<IGenerateReportFormOptionsExpense>();
            // The manager reads GenerateAsParagraph once, here, so both of its later calls act on
            // the same value.
            var landscapeBreakManager = new LandscapeSectionManager(reportPart);
            if (reportPart.GetControlOptions() != null)
            {
                IGenerateReportFormOptionsExpense reportOptions = optionsExtractor.GetOptionsFromControlElement(reportPart);

                if (reportOptions == null)
                {
                    throw new ArgumentException("Nie przekazano opcjo konfugracji raportu wydatków");
                }
                var reportService = new ExpenseReportService(reportPart.Positions);
                // Worked cases: with vertical false and paragraph mode on, the result list is
                // landscape section, container, portrait section. With vertical false and
                // paragraph mode off, it holds only the container, with a landscape break put
                // inside it. With vertical true, it holds only the container and nothing is added.
                var addLandscapeSection = IsRequiredToAddLandscapeSectionForRaport(reportOptions);
                // Order matters: the opening landscape section goes into the result list before
                // the report container, and the portrait section after it. This wraps the report
                // in landscape when generated as a paragraph.
                landscapeBreakManager.AddLandscapeIfNeeded(addLandscapeSection, result.XmlElements);

                reportContainer.Add(reportService.GetReportVELVENEX(reportOptions));
                result.Add(reportContainer);
                // When the part is not generated as a paragraph, a landscape break is instead
                // inserted into the container after the attachment title.
                landscapeBreakManager.CloseLandcapeIfNeeded(addLandscapeSection, result.XmlElements, reportContainer);
                return result;
            }
            throw new ArgumentException("Nie przekazano opcjo konfugracji raportu wydatków");
        }

        /// <summary>
        /// Uses the same service class as GenerateReportRevenue, with the same unchecked control
        /// options, and builds the same kind of output.
        /// </summary>
        private ReportPartItemResult GenerateReportExpenditaries(CreatorReportPart reportPart, XElement reportContainer)
        {
            var result = new ReportPartItemResult(reportPart);

            var reportBuilder = new ReportServiceRevenueExpenditaries(reportPart.Positions);
           
            reportContainer.Add(reportBuilder.GetWizardVELVENEXReport(reportPart.GetControlOptions()));

            result.Add(reportContainer);

            return result;
        }

        /// <summary>
        /// Control options are passed through unchecked. The capital expenditure service alone
        /// decides how it handles them.
        /// </summary>
        private ReportPartItemResult GenerateReportCapitalExpenditures(CreatorReportPart reportPart, XElement reportContainer)
        {
            var result = new ReportPartItemResult(reportPart);

            var reportExporter = new ReportServiceCapitalExpendituries(reportPart.Positions);
            reportContainer.Add(reportExporter.GetReportVELVENEXXml(reportPart.GetControlOptions()));
            result.Add(reportContainer);

            return result;
        }
        private ReportPartItemResult GenerateReportAssignedTaskExpense(CreatorReportPart reportPart, XElement reportContainer)
        {
            var result = new ReportPartItemResult(reportPart);

            var reportService = new ExpenseReportVerticalServiceTaskAssigned(reportPart.Positions);
            // Options must implement IReportTaskAssignedConfigurationSettings. Any other type, or
            // null, throws before anything is added.
            var settingsOptions = reportPart.GetControlOptions() as IReportTaskAssignedConfigurationSettings;

            if (settingsOptions != null)
            {
                // Only the flag that hides groups with a zero value reaches this service, not the
                // whole settings object.
                reportContainer.Add(reportService.GetReportVelvenexTaskAssigned(settingsOptions.NotShowGroupsWithValueZero));
            }
            else
            {
                TrowArgumentConfigurationException(reportPart.ReportElementDescription);
            }
            result.Add(reportContainer);
            return result;
        }


        /// <summary>
        /// Same check as the assigned-task expense report, but here the whole settings object is
        /// passed to the income service.
        /// </summary>
        private ReportPartItemResult GenerateReportAssignedTaskIncome(CreatorReportPart reportPart, XElement reportContainer)
        {
            var result = new ReportPartItemResult(reportPart);

            var reportExpoerter = new ReportServiceIncomeTaskAssigned(reportPart.Positions);
            var settingsOptions = reportPart.GetControlOptions() as IReportTaskAssignedConfigurationSettings;
            if (settingsOptions != null)
            {
                reportContainer.Add(reportExpoerter.GenerateReportForTaskAssignedVELVENEX(settingsOptions));
            }
            else
            {
                TrowArgumentConfigurationException(reportPart.ReportElementDescription);
            }
            result.Add(reportContainer);

            return result;
        }

        /// <summary>
        /// Always throws. Callers reach the lines after it only when configuration is valid.
        /// </summary>
        private void TrowArgumentConfigurationException(string reportName)
        {
            throw new ArgumentException
                (string.Format("Nie przekazano prawidłowej konfiguracji do raportu {0}", reportName));
        }

        /// <summary>
        /// Options are cast here rather than through the options extractor used by the expense
        /// report, so only a control object that already implements the interface is accepted.
        /// </summary>
        private ReportPartItemResult GenerateReportAlcoholPrograme(CreatorReportPart reportPart, XElement reportContainer)
        {
            var result = new ReportPartItemResult(reportPart);
            var optionsParams = reportPart.GetControlOptions() as IGenerateReportFormOptionsExpense;
            // Alcohol reports reuse the expense options interface. Missing or wrong-typed options
            // throw.
            if (optionsParams == null) throw new System.ArgumentException("Nie podano prawidłowych danych konfiguracji raportu alkohol");

            var reportBuilder = new ReportServiceAlcohol(reportPart.Positions);
            // The alcohol builder is given only the positions and the cast options, and its output
            // goes into the container like the other generators.
            reportContainer.Add(reportBuilder.GetReportEAPXML(optionsParams));

            result.Add(reportContainer);
            return result;
        }
    }


    /// <summary>
    /// Decides where landscape and portrait page sections go around a report. In paragraph mode
    /// they become separate section elements in the result list. Otherwise a single landscape break
    /// is placed inside the report container.
    /// </summary>
    class LandscapeSectionManager
    {
        /// <summary>
        /// Copied from the part at construction. Later changes to the part's GenerateAsParagraph
        /// are not seen by this manager.
        /// </summary>
        bool isGenerateAsParagraph;
        /// <summary>
        /// Each manager has its own helper, which builds the section elements and inserts the
        /// break.
        /// </summary>
        private XmlGeneratorCommonHelper velvenexHtmlHelper = new XmlGeneratorCommonHelper();
        public LandscapeSectionManager(CreatorReportPart reportPart)
        {
            isGenerateAsParagraph = reportPart.GenerateAsParagraph;
        }
        private XElement AddSectionPageLandscape(XElement reportContainer)
        {
            return velvenexHtmlHelper.AddNewSectionElement(EnumerationsXML.OrientationValues.Landscape);
        }

        private XElement AddSectionPage(XElement reportContainer, EnumerationsXML.OrientationValues orientation)
        {
            return velvenexHtmlHelper.AddNewSectionElement(orientation);
        }
        private void InsertLandscapeBreakPageAfterAttachmentTitle(XElement attachment)
        {
            // Changes the attachment element in place rather than returning a new element.
            velvenexHtmlHelper.InsertLandscapeBreakPageAfterAttachmentTitle(attachment);
        }

        /// <summary>
        /// Has no effect unless a landscape break is requested and the part is generated as a
        /// paragraph.
        /// </summary>
        public void AddLandscapeIfNeeded(bool addLandscapeBreak, List<XElement> result)
        {
            // With no landscape requested, neither paragraph mode nor the list is looked at.
            if (addLandscapeBreak == false) return;
            if (isGenerateAsParagraph)
            {
                // The section is appended to the result list, not to the container, so it must be
                // added before the container to come first.
                var landscapePage = velvenexHtmlHelper.AddNewSectionElement(EnumerationsXML.OrientationValues.Landscape);
                result.Add(landscapePage);
            }
        }
        /// <summary>
        /// Call this after the report container is added, so a paragraph-mode portrait section
        /// follows the report content.
        /// </summary>
        public void CloseLandcapeIfNeeded(bool addLandscapeBreak, List<XElement> result, XElement reportContainer)
        {
            if (addLandscapeBreak == false) return;
            if (isGenerateAsParagraph)
            {
                // Appended after the container, this portrait section returns the pages that
                // follow the report to portrait orientation.
                var newPortaitSectionPage = velvenexHtmlHelper.AddNewSectionElement(EnumerationsXML.OrientationValues.Portait);
                result.Add(newPortaitSectionPage);
            }
            else
            {
                // With paragraph mode off, the result list is left as it is, and the container
                // itself gets the landscape break after its attachment title.
                InsertLandscapeBreakPageAfterAttachmentTitle(reportContainer);
            }
        }
    }
}
