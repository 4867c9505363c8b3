/*
 * Builds the revenue and expenditure (Przychody/Rozchody) attachment table, either as HTML for the
 * wizard or as XML for the VELVENEX export. Each entry point chooses a row helper for the output
 * format, stores the ShowDetails option and then calls GetRepotForOptions. That method starts from
 * the helper's header table and adds one section per selected attachment. A section groups
 * positions by paragraph and writes one numbered row per paragraph with its summed value, optional
 * per-task detail rows and a total row. The helper and showDetails fields are shared between
 * calls, so concurrent calls on one instance would interfere.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsBudged.Service.RevenuesExpenditures
{
    /// <summary>
    /// Serwis do raportu Przychody i Rozchody
    /// RevenueExpenditaries
    /// </summary>
    public class ReportServiceRevenueExpenditaries : IWizardReportServiceGenerator
    {
        /// <summary>
        /// Replaced by every entry point: an HTML helper for the wizard and title paths, and an XML
        /// helper for the VELVENEX export. All row building goes through whichever helper was set
        /// last.
        /// </summary>
        RevenExpendHtmHelperBase htmlHelper;
        readonly HtmlHelperBase helper;

        /// <summary>
        /// Copied from the options at each entry point and read by DrawAttachmentReportRows to
        /// decide whether task detail rows are written.
        /// </summary>
        bool showDetails;
        public List<BudgedPosition> budgedPositions { get; set; }

        public const string GROUP_TITLE_REVENUE_SUM = "Przychody ogółem:";
        public const string GROUP_TITLE_EXPENDITARIES_SUM = "Rozchody ogółem:";
        public const string REPORT_HEADER_TEXT_REVENUE = "Załącznik Przychody";
        public const string REPORT_DEADER_TEXT_EXPANDITARIES = "Załącznik Rozchody";
        public const string REPORT_HEADER_TEXT_REVENUE_AND_EXPENDITARIES = "Załącznik \"Przychody i rozchody\"";

        private ReportServiceRevenueExpenditaries()
        {
            htmlHelper = new RevenExpendHtmHelper();
            helper = new HtmlHelperBase();
        }

        /// <summary>
        /// The list that every section filters by AttachmentType.
        /// </summary>
        public ReportServiceRevenueExpenditaries(List<BudgedPosition> budgedPositions)
        {
            this.budgedPositions = budgedPositions;
        }

        /// <summary>
        /// Raport HTM zawierający Tytuł strony
        /// </summary>
        public XElement GetHtmlReportWithTitle(IGenerateReportFormOptionsRevenueAndExpenditaries options)
        {
            // The title text is derived from the same attachment list as the table, and the table
            // is then wrapped together with it in one container.
            return HtmlGeneratorCommonHelper.WrapTableReportInContainerWithReportTitle(GetHtmlWithoutTitle(options), GetReportTitleString(options.AttachmentToExportList));
        }

        private XElement GetHtmlWithoutTitle(IGenerateReportFormOptionsRevenueAndExpenditaries options)
        {
            // A new HTML helper is created on every call, so an XML helper left by an earlier
            // VELVENEX export never leaks into HTML output.
            htmlHelper = new RevenExpendHtmHelper();
            showDetails = options.ShowDetails;

            return GetRepotForOptions(options);
        }

        public object GetWizardHtmlReport(object options)
        {
            // A direct cast, so options of the wrong type throw InvalidCastException here. The
            // VELVENEX path throws ArgumentException in the same case.
            IGenerateReportFormOptionsRevenueAndExpenditaries optionsRevenueAndExpenditaries = (IGenerateReportFormOptionsRevenueAndExpenditaries)options;

            return GetHtmlWithoutTitle(optionsRevenueAndExpenditaries);
        }

        //Raport Przychody i Rozchody nie jest orientacji Landscape.
        public bool IsLandscape()
        {
            return false;
        }

        public object GetWizardVELVENEXReport(object reportSettings)
        {
            IGenerateReportFormOptionsRevenueAndExpenditaries optionsRevenueAndExpenditaries = reportSettings as IGenerateReportFormOptionsRevenueAndExpenditaries;

            if (optionsRevenueAndExpenditaries == null)
            {
                throw new ArgumentException("Nie prawidłowa konfiguracja dla raportu przychody i rozchody");
            }
            // The export path swaps in the XML helper before building, so the same row logic
            // produces VELVENEX elements.
            htmlHelper = new RevenExpendEAPxmlHelper();
            showDetails = optionsRevenueAndExpenditaries.ShowDetails;

            List<XElement> retList = new List<XElement>();

            XElement report = GetRepotForOptions(optionsRevenueAndExpenditaries);
            retList.Add(report);

            // The export caller receives a list holding the single table element.
            return retList;
        }

        private XElement GetRepotForOptions(IGenerateReportFormOptionsRevenueAndExpenditaries options)
        {
            XElement xmlTable = htmlHelper.GetReportTable();
            // More than one attachment draws both sections, exactly one draws only that section,
            // and an empty list leaves just the two header rows.
            if (options.AttachmentToExportList.Count > 1)
            {
                // The mixed layout always draws Przychody then Rozchody, whatever types the list
                // holds.
                DrawForMixedAttachment(xmlTable);
            }
            else if (options.AttachmentToExportList.Count == 1)
            {
                AttachmentType attachmentType = options.AttachmentToExportList.First();
                DrawReportForSingleAttachment(xmlTable, attachmentType);
            }
            return xmlTable;
        }

        private void DrawReportForSingleAttachment(XElement xmlTable, AttachmentType attachmentType)
        {
            IEnumerable<BudgedPosition> budgedItems = GetPositionsByAttachmentType(attachmentType);
            int lp = 1;
            // The returned counter is not needed afterwards because the single section has no
            // follow-on rows.
            lp = DrawAttachmentReportRows(xmlTable, lp, budgedItems);
            string summaryAttachmentText = GetReportGroupTextForAttachment(attachmentType);
            // In the single layout the total row comes after the paragraph rows.
            AddGroupSummaryForAttachment(xmlTable, budgedItems, summaryAttachmentText);

        }

        public string GetReportGroupTextForAttachment(AttachmentType attachmentType)
        {
            if (attachmentType == AttachmentType.Rozchody)
            {
                return GROUP_TITLE_EXPENDITARIES_SUM;
            }
            else if (attachmentType == AttachmentType.Przychody)
            {
                return GROUP_TITLE_REVENUE_SUM;
            }
            // Any type other than the two handled ones puts this error text into the summary row
            // instead of throwing.
            return "Nie prawidłowy typ załącznika dla tego raportu";
        }

        private void DrawForMixedAttachment(XElement xmlTable)
        {
            AttachmentType atTypeRevenue = AttachmentType.Przychody;
            AttachmentType atTypeExpenditaries = AttachmentType.Rozchody;

            IEnumerable<BudgedPosition> budgedItems = GetPositionsByAttachmentType(atTypeRevenue);
            // In the mixed layout each section's total row is placed before its paragraph rows,
            // and numbering restarts at 1 for the second section.
            AddGroupSummaryForAttachment(xmlTable, budgedItems, GROUP_TITLE_REVENUE_SUM);
            int lp = 1;
            DrawAttachmentReportRows(xmlTable, lp, budgedItems);

            IEnumerable<BudgedPosition> budgedItems_expenditaries = GetPositionsByAttachmentType(atTypeExpenditaries);
            AddGroupSummaryForAttachment(xmlTable, budgedItems_expenditaries, GROUP_TITLE_EXPENDITARIES_SUM);
            lp = 1;
            DrawAttachmentReportRows(xmlTable, lp, budgedItems_expenditaries);
        }



        private void AddGroupSummaryForAttachment(XElement xmlTable, IEnumerable<BudgedPosition> budgedItems, String summaryattachmentText)
        {
            xmlTable.Add(htmlHelper.AddSummaryRow(
                summaryattachmentText,
                XmlHelper.ValueToDoublePrecision(budgedItems.Sum(amount => amount.Value))
                ));
        }

        private IEnumerable<BudgedPosition> GetPositionsByAttachmentType(AttachmentType atTypeRevenue)
        {
            // The query is deferred, so the filter runs again each time it is enumerated, once by
            // Sum and once by the grouping.
            return budgedPositions.Where(atachment => atachment.AttachmentType == atTypeRevenue).OrderBy(positon => positon.ParagraphP4);

        }


        /// <param name="positions">posortowana lista pozycji</param>
        private int DrawAttachmentReportRows(XElement xmlTable, int lp, IEnumerable<BudgedPosition> positions)
        {
            // Groups positions by ParagraphP4. For example, paragraph 6 with values 100 and 50
            // plus paragraph 9 with value 20 gives row 1 showing 150 and row 2 showing 20.
            var tmpgroupList = positions.GroupBy<BudgedPosition, string>(item => item.ParagraphP4);


            foreach (var grouping in tmpgroupList.OrderBy(item => item.Key))
            {
                int countItems = 0;
                foreach (var item in grouping)
                {
                    countItems++;
                    // The paragraph row takes its text and symbol from the first item in the
                    // group, while its value is the sum of the whole group.
                    if (countItems == 1) // tylko raz dla grupy wypisz wiersz sumy paragrafu
                    {
                        decimal val4_sum_grouped = grouping.Sum(sumOfParagraph => sumOfParagraph.Value);

                        XElement row = htmlHelper.AddReportRow(
                            lp.ToString(),
                            item.ParagraphUnit.Text,
                            item.ParagraphUnit.Symbol,
                            XmlHelper.ValueToDoublePrecision(val4_sum_grouped));
                        xmlTable.Add(row);
                        lp++;

                    }

                    if (showDetails)
                    {
                        // Positions without a task name still count toward the paragraph sum but
                        // get no detail row.
                        if (!string.IsNullOrEmpty(item.TaskName))
                        {
                            XElement details = htmlHelper.AddDetailsRow((item.TaskName), XmlHelper.ValueToDoublePrecision(item.Value));
                            xmlTable.Add(details);
                        }
                    }
                }
            }
            // Returns the next unused number, so two groups numbered from 1 return 3.
            return lp;
        }

        /// <summary>
        /// Wraps the same title text used by GetHtmlReportWithTitle in a title element from
        /// HtmlHelperBase.
        /// </summary>
        private XElement GetReportTitle(List<AttachmentType> attachmentsList)
        {
            string reportHeadetText = GetReportTitleString(attachmentsList);

            return helper.GetReportTitleElement(reportHeadetText);
        }

        /// <summary>
        /// Throws on an empty list because First has nothing to return. Any single attachment other
        /// than Przychody gets the Rozchody title.
        /// </summary>
        private static string GetReportTitleString(List<AttachmentType> attachmentsList)
        {
            string reportHeadetText = string.Empty;
            if (attachmentsList.Count > 1)
            {
                reportHeadetText = REPORT_HEADER_TEXT_REVENUE_AND_EXPENDITARIES;
            }
            else
            {
                var atType = attachmentsList.First();
                if (atType == AttachmentType.Przychody)
                {
                    reportHeadetText = REPORT_HEADER_TEXT_REVENUE;
                }
                else // rozchody
                {
                    reportHeadetText = REPORT_DEADER_TEXT_EXPANDITARIES;
                }
            }

            return reportHeadetText;
        }
    }
}
