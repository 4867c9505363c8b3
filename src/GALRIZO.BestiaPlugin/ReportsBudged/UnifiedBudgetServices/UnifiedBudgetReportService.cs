/*
 * Builds a budget resolution package inside a zipx archive from the wizard result. It loads the
 * package's akt.xml and fills its legal-basis paragraph. For each selected income or expense table
 * that is not empty, it generates a .lws attachment, adds a paragraph and an attachment reference
 * to the XML, and registers the file in Properties\internal.xml. Execute is the only public method
 * and sets all shared state (path, wizard result, metric, attachment counter, XML elements) before
 * the private builders run. Gainings are built before expenses, so the income attachment takes
 * number 1 when present. Finally the legal text is converted from RTF and added (or its entry
 * removed), and the edited akt.xml is written back.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml.Linq;
using System.Windows.Forms;
using GALRIZO.BestiaPlugin.Model.UnifiedBudged.ReportModel;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices;
using GALRIZO.BestiaPlugin.CommonServices;
using GALRIZO.BestiaPlugin.Model.UnifiedBudged;

namespace GALRIZO.BestiaPlugin.ReportsBudged.UnifiedBudgetServices
{
    /// <summary>
    /// Every field is overwritten and the counter reset by each Execute call, so one instance can
    /// run several packages one after another.
    /// </summary>
    public class UnifiedBudgetReportService : IUnifiedBudgetReportService
    {
        #region Fields & Properties

        /// <summary>
        /// Verb that opens a change paragraph when a total rises; DOWN_STRING is used when it
        /// falls.
        /// </summary>
        private const string UP_STRING = "Zwiększa się";

        private const string DOWN_STRING = "Zmniejsza się";

        /// <summary>
        /// Created anew in each Execute and handed to both table constructors.
        /// </summary>
        public IParagraphGroupService ParagraphIcomeGroupService { get; private set; }

        public Forms.Budged.ActionCreateUnifiedBudgetFromScratchWizardFormResult WizardResult { get; private set; }

        public BestiaPlugin.Service.MetricCreatorFormResponse Metric { get; private set; }

        /// <summary>
        /// Package being edited; every GetFile, AppendFile and RemoveFile call in the class targets
        /// this path.
        /// </summary>
        private string zipxFilePath;

        /// <summary>
        /// Root of akt.xml loaded by PrepareXml; it is edited only in memory until SaveXml writes
        /// it out at the end of Execute.
        /// </summary>
        private XElement XML;

        /// <summary>
        /// The "zalaczniki" element: change paragraphs are inserted as siblings before it, and
        /// attachment references are appended inside it.
        /// </summary>
        private XElement XmlAttachments;

        #endregion

        #region Public methods

        /// <summary>
        /// Number for the next attachment, raised only after a table really produces one, so
        /// numbers stay consecutive: with an empty gainings table the expenses attachment becomes
        /// number 1.
        /// </summary>
        private int AttachmentNumber = 1;

        public void Execute(Forms.Budged.ActionCreateUnifiedBudgetFromScratchWizardFormResult result, BestiaPlugin.Service.MetricCreatorFormResponse metric, string zipxFilePath)
        {
            AttachmentNumber = 1;
            this.zipxFilePath = zipxFilePath;
            WizardResult = result;
            ParagraphIcomeGroupService = new ParagraphGroupService();
            Metric = metric;

            // The licence is loaded before the report services build their attachments.
            ExcelGenerator.LoadAsposeCellLicence();

            // Must run before the builders, because they add to XmlAttachments, which PrepareXml
            // sets.
            PrepareXml(zipxFilePath);

            //#### ZALACZNIKI DO PROJEKTU UCHWAŁY #################
            //Widoczność takiej sekcji w opcji uchwały:
            //- Załącznik z dochodami
            //- Załącznik z wydatkami
            if (result.Options.GainingsChecked)
            {
                BuildGainingsTable();
            }

            if (result.Options.ExpensesChecked)
            {
                BuildExpensesTable();
            }

            if (result.Options.BudgedTextChecked)
            {
                BuildMainDocument();
            }
            else
            {
                // Without the legal-text option, the LegalAct.dat entry under Content is removed
                // from the package.
                Plugin.ThisPlugin.GetPluginController().RemoveFile(zipxFilePath, @"Content\LegalAct.dat");
            }

            // Saved after all builders, so every paragraph and attachment reference goes out in
            // one write.
            SaveXml(zipxFilePath);
        }

        private void BuildMainDocument()
        {
            // The last amending document in the array supplies the resolution text.
            PlanningDocument lastAmending = WizardResult.Amendings[WizardResult.Amendings.Length - 1];

            if (lastAmending.IsNotNull())
            {
                string tempDirectory = Plugin.ThisPlugin.GetPluginController().GetDefaultTempDirectory();
                string path = Path.Combine(tempDirectory, "LegalAct.rtf");
                string dst = Path.Combine(tempDirectory, "LegalAct.dat");
                // The RTF goes through a temp file because the converter takes file paths; the
                // result, named LegalAct.dat, is appended under Content, the same entry Execute
                // removes when the option is off.
                File.WriteAllText(path, lastAmending.Document.Attachments.RtfText.RTF.ToString());
                Plugin.ThisPlugin.GetPluginController().ConvertRtfFileToDocx(path, dst);
                Plugin.ThisPlugin.GetPluginController().AppendFile(zipxFilePath, dst, "Content");
            }
        }

        private void SaveXml(string zipxFilePath)
        {
            // akt.xml is saved in a Legislator subfolder of the system temp path and appended at
            // the package root under that name.
            string appDataFolder = Path.GetTempPath();
            appDataFolder = Path.Combine(appDataFolder, "Legislator");
            string xmlFile = Path.Combine(appDataFolder, @"akt.xml");
            XML.Save(xmlFile);

            Plugin.ThisPlugin.GetPluginController().AppendFile(zipxFilePath, xmlFile);
        }

        private void PrepareXml(string zipxFilePath)
        {
            XML = Plugin.ThisPlugin.GetPluginController().GetFile(zipxFilePath, "akt.xml").ToXElement();

            //#### PODSTAWA PRAWNA #################################
            XElement paragraph = XML.Elements().Where(x => x.Name.LocalName == "podstawa-prawna").FirstOrDefault();
            // Matched by local name, so any namespace fits, and only the first match is used; with
            // no such element the legal basis stays as it was.
            if (paragraph.IsNotNull())
            {
                var verbose = "Na podstawie art.\u00A018\u00A0ust.\u00A02\u00A0pkt.\u00A04, pkt\u00A09\u00A0lit. „c” i\u00A0lit. „d”, pkt\u00A010, art.\u00A051\u00A0ust.\u00A01\u00A0ustawy z\u00A0dnia 8\u00A0marca 1990\u00A0r. o\u00A0samorządzie gminnym " +
                              "i\u00A0art.\u00A0212, 214, 222, 235, 236, 237, 264\u00A0ust.\u00A03\u00A0ustawy z\u00A0dnia 27\u00A0sierpnia 2009\u00A0r. o\u00A0finansach publicznych, ";
                // The author and act-type clause is added only when the whole Metric chain is
                // non-null; otherwise the text ends with the trailing comma and space.
                if (Metric.IsNotNull() && Metric.LegalActMetric.IsNotNull() && Metric.LegalActMetric.LegalActAutor.IsNotNull())
                {
                    verbose += Metric.LegalActMetric.LegalActAutor.NameNominative + " " + Metric.LegalActMetric.ActType.GetVerbName() + " co następuje:";
                }
                // Setting Value replaces all existing content of the element, child elements
                // included, with this plain text.
                paragraph.Value = verbose;
            }

            //#### ZAŁĄCZNIKI (będą pobierane i aktualizowane jesli występuje) #################################
            XmlAttachments = XML.Elements().Where(x => x.Name.LocalName == "zalaczniki").FirstOrDefault();
            // When missing, the section is created in the root's namespace and added as the root's
            // last child, so later paragraphs land just before it.
            if (XmlAttachments == null)
            {
                XmlAttachments = new XElement(XName.Get("zalaczniki", XML.Name.NamespaceName));
                XML.Add(XmlAttachments);
            }
        }

        private void BuildExpensesTable()
        {
            //####tabele#########################################################################################
            ExpensesTable expenseTable = new ExpensesTable(ParagraphIcomeGroupService, WizardResult.Type, WizardResult.Source, WizardResult.Options.ExpensesOptions);
            // SummaryRow is read only after Sum has run.
            expenseTable.Sum();

            // When the total after the change (Column5.AfterValue) is zero or negative, no
            // attachment, paragraph or number is produced.
            if (expenseTable == null || expenseTable.SummaryRow.Column5.AfterValue <= 0)
            {
                // empty table
                return;
            }

            //budujemy załącznik
            ExpensesExcelReportService reportService = new ExpensesExcelReportService();
            // The name carries the current number, e.g. "Zalacznik2.lws", and is reused in the
            // reference element and in internal.xml.
            String newTestxtoXlsxName = "Zalacznik" + AttachmentNumber + ".lws";
            string tempDst = reportService.BuildReport(expenseTable, Metric, AttachmentNumber, newTestxtoXlsxName, WizardResult.Options.ExpensesOptions);
            Plugin.ThisPlugin.GetPluginController().AppendFile(zipxFilePath, tempDst);

            XElement paragraph = null;

            // Equal totals before and after mean money only moved between items, so a fixed
            // paragraph without amounts is used.
            if ((expenseTable.SummaryRow.Column5.AfterValue - expenseTable.SummaryRow.Column5.BeforeValue) == 0)
            {
                paragraph = XElement.Parse(string.Format("<paragraf nr=\"{0}\">Dokonuje przesunięć w planie wydatków</paragraf>", AttachmentNumber));
            }
            else
            {
                // For example, before 1000 and after 1200 gives 200 and "Zwiększa się". Before
                // 1200 and after 1000 gives -200 and "Zmniejsza się". The amount is formatted
                // without its sign with {0:C} in the current culture.
                decimal change = expenseTable.SummaryRow.Column5.AfterValue - expenseTable.SummaryRow.Column5.BeforeValue;
                string change_verb = UP_STRING;
                if (change < 0)
                {
                    change_verb = DOWN_STRING;
                }
                // Only the total {1} is made positive; current ({2}, Column6) and property ({3},
                // Column15) changes keep their signs, so a fall of 500 → 300 shows as a negative
                // amount.
                paragraph = XElement.Parse(string.Format(@"<paragraf nr=""{0}"">
{4} plan wydatków budżetu o kwotę <fragment wytluszczenie=""tak""> {1}</fragment>, zgodnie z załącznikiem nr {0}, z tego:
wydatki bieżące <fragment wytluszczenie=""tak""> {2}</fragment>, wydatki majątkowe <fragment wytluszczenie=""tak""> {3}</fragment>.
</paragraf>",
                    AttachmentNumber,
                    string.Format("{0:C}", Math.Abs(change)),
                    string.Format("{0:C}", expenseTable.SummaryRow.Column6.AfterValue - expenseTable.SummaryRow.Column6.BeforeValue),
                    string.Format("{0:C}", expenseTable.SummaryRow.Column15.AfterValue - expenseTable.SummaryRow.Column15.BeforeValue),
                    change_verb));
            }

            // Each new paragraph goes right before the section, after any added earlier, so
            // paragraphs follow attachment order.
            XmlAttachments.AddBeforeSelf(paragraph);

            // The reference names the .lws file and its number; the same pair is used in the
            // paragraph.
            XElement element = XElement.Parse("<zalacznik naglowek=\"tak\" tytul=\"nie\" hiperlacze=\"nie\"><wyspa typ=\"lws\" nazwa=\"" + newTestxtoXlsxName + "\" nr=\"" + AttachmentNumber.ToString() + "\" /></zalacznik>");

            XmlAttachments.Add(element);

            //##### internal.xml ####################################
            XElement xmlInternal = Plugin.ThisPlugin.GetPluginController().GetFile(zipxFilePath, @"Properties\internal.xml").ToXElement();
            // Item registering the new file as a binary attachment; {0} id, {1} modified time, {2}
            // file name, {3} number, {4} title.
            string xmplTempl = @"<Item Id=""{0}"" ModifiedDate=""{1}"" xmlns=""http://zipx.example/internal.xsd"">
    <AllowReplaceHeaderWhenMarkChanged>true</AllowReplaceHeaderWhenMarkChanged>
    <AmendmentNumber></AmendmentNumber>
    <BinaryAttachmentName></BinaryAttachmentName>
    <DrawBinaryAsLink>false</DrawBinaryAsLink>
    <DrawBinaryHeader>true</DrawBinaryHeader>
    <DrawBinaryTitle>false</DrawBinaryTitle>
    <FileName>{2}</FileName>
    <GenerateSimpleXml>false</GenerateSimpleXml>
    <IsConsolidation>false</IsConsolidation>
    <IsFormatted>false</IsFormatted>
    <IsJustificationBinary>false</IsJustificationBinary>
    <Number>{3}</Number>
    <Parent></Parent>
    <RelationType>AttachmentBinary</RelationType>
    <Title>{4}</Title>
    <Type>Master</Type>
  </Item>";

            // Fields: a new id from GenerateId, local time in XML date format, the file name, the
            // number and the report service's Title.
            string strInternalRows = String.Format(xmplTempl, CommonSharedStringExtensions.GenerateId(string.Empty), System.Xml.XmlConvert.ToString(DateTime.Now, System.Xml.XmlDateTimeSerializationMode.Local), newTestxtoXlsxName, AttachmentNumber, reportService.Title);
            // internal.xml is read from the package on each call, extended, saved to the
            // Legislator temp folder and appended back under Properties.
            string internalXMLTempFile = Path.Combine(Path.GetTempPath(), @"Legislator\" + "internal.xml");
            XElement xmlInternalRowToAdd = XElement.Parse(strInternalRows);
            xmlInternal.Add(xmlInternalRowToAdd);
            xmlInternal.Save(internalXMLTempFile);
            Plugin.ThisPlugin.GetPluginController().AppendFile(zipxFilePath, internalXMLTempFile, @"Properties");

            // Raised only on this path, after everything for the current number has been written.
            AttachmentNumber += 1;
        }

        private void BuildGainingsTable()
        {
            // Same steps as the expenses table, but totals come from Summary, with CurrentSummary
            // and EstateSummary for the breakdown.
            GainingsTable gainingTable = new GainingsTable(ParagraphIcomeGroupService, WizardResult.Type, WizardResult.Source, WizardResult.Options.GainingsOptions);
            gainingTable.Sum();

            // A non-positive total after the change means an empty table: nothing is added and the
            // number is not used.
            if (gainingTable.Summary.AfterValue <= 0)
            {
                // empty table
                return;
            }

            //budujemy załącznik
            IGainingsExcelReportService reportService = new GainingsExcelReportService();
            String newTestxtoXlsxName = "Zalacznik" + AttachmentNumber.ToString() + ".lws";
            string tempDst = reportService.BuildReport(gainingTable, Metric, AttachmentNumber, newTestxtoXlsxName, WizardResult.Options.GainingsOptions);
            Plugin.ThisPlugin.GetPluginController().AppendFile(zipxFilePath, tempDst);

            XElement paragraph = null;
            // No net change produces the fixed "shifts" paragraph for income instead of amounts.
            if (gainingTable.Summary.AfterValue - gainingTable.Summary.BeforeValue == 0)
            {
                paragraph = XElement.Parse(string.Format("<paragraf nr=\"{0}\">Dokonuje przesunięć w planie dochodów</paragraf>", AttachmentNumber));
            }
            else
            {
                decimal change = gainingTable.Summary.AfterValue - gainingTable.Summary.BeforeValue;
                string change_verb = UP_STRING;
                if (change < 0)
                {
                    change_verb = DOWN_STRING;
                }
                // As for expenses, only the total is made positive; the current and property
                // changes keep their signs.
                paragraph = XElement.Parse(string.Format(@"<paragraf nr=""{0}"">
{4} plan dochodów budżetu o kwotę <fragment wytluszczenie=""tak""> {1}</fragment>, zgodnie z załącznikiem nr {0}, z tego:
dochody bieżące <fragment wytluszczenie=""tak""> {2}</fragment>, dochody majątkowe <fragment wytluszczenie=""tak""> {3}</fragment>.
</paragraf>",
                    AttachmentNumber,
                    string.Format("{0:C}", Math.Abs(change)),
                    string.Format("{0:C}", gainingTable.CurrentSummary.AfterValue - gainingTable.CurrentSummary.BeforeValue),
                    string.Format("{0:C}", gainingTable.EstateSummary.AfterValue - gainingTable.EstateSummary.BeforeValue),
                    change_verb));
            }

            // Inserted before the attachments section, after any paragraph the same run added
            // earlier.
            XmlAttachments.AddBeforeSelf(paragraph);

            XElement element = XElement.Parse("<zalacznik naglowek=\"tak\" tytul=\"nie\" hiperlacze=\"nie\"><wyspa typ=\"lws\" nazwa=\"" + newTestxtoXlsxName + "\" nr=\"" + AttachmentNumber.ToString() + "\" /></zalacznik>");

            XmlAttachments.Add(element);

            //##### internal.xml ####################################
            XElement xmlInternal = Plugin.ThisPlugin.GetPluginController().GetFile(zipxFilePath, @"Properties\internal.xml").ToXElement();
            string xmplTempl = @"<Item Id=""{0}"" ModifiedDate=""{1}"" xmlns=""http://zipx.example/internal.xsd"">
    <AllowReplaceHeaderWhenMarkChanged>true</AllowReplaceHeaderWhenMarkChanged>
    <AmendmentNumber></AmendmentNumber>
    <BinaryAttachmentName></BinaryAttachmentName>
    <DrawBinaryAsLink>false</DrawBinaryAsLink>
    <DrawBinaryHeader>true</DrawBinaryHeader>
    <DrawBinaryTitle>false</DrawBinaryTitle>
    <FileName>{2}</FileName>
    <GenerateSimpleXml>false</GenerateSimpleXml>
    <IsConsolidation>false</IsConsolidation>
    <IsFormatted>false</IsFormatted>
    <IsJustificationBinary>false</IsJustificationBinary>
    <Number>{3}</Number>
    <Parent></Parent>
    <RelationType>AttachmentBinary</RelationType>
    <Title>{4}</Title>
    <Type>Master</Type>
  </Item>";

            // Same item fields as for expenses, with this report service's Title.
            string strInternalRows = String.Format(xmplTempl, CommonSharedStringExtensions.GenerateId(string.Empty), System.Xml.XmlConvert.ToString(DateTime.Now, System.Xml.XmlDateTimeSerializationMode.Local), newTestxtoXlsxName, AttachmentNumber, reportService.Title);
            string internalXMLTempFile = Path.Combine(Path.GetTempPath(), @"Legislator\" + "internal.xml");
            XElement xmlInternalRowToAdd = XElement.Parse(strInternalRows);
            xmlInternal.Add(xmlInternalRowToAdd);
            xmlInternal.Save(internalXMLTempFile);
            Plugin.ThisPlugin.GetPluginController().AppendFile(zipxFilePath, internalXMLTempFile, @"Properties");
            // The next table, if any, takes the following number.
            AttachmentNumber += 1;
        }
        #endregion
    }
}
