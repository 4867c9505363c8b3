/*
 * Builds one XML statement from report parts: a template for the given legal-act metric, then the
 * parts marked as paragraphs, then the parts marked as attachments. Each part's content comes from
 * StatementWizardReportExecutor, whose landscape flag decides where orientation sections or page
 * breaks go. The package given to GetXMLDocument is stored in a property and used for every part
 * rendered in that call.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Service.VelvenexXMLElements;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Model.ZipxXML;
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.Enums.EnumerationsXML;
using System.Drawing.Printing;


namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.VELVENEX
{
    class StatementReportPartsGenerator
    {
        public StatementPackage statementPackage { get; set; }
        private StatementWizardReportExecutor statementReportExecutor ;
        private VELVENEXElementGenerator xmlGenerator = new ();
        private XmlGeneratorCommonHelper velvenexHtmlHelper = new XmlGeneratorCommonHelper();
        public IStatementConfiguration configuration { get; set; }

        public StatementReportPartsGenerator(IStatementConfiguration configuration)
        {
            this.configuration = configuration;
            this.statementReportExecutor = new StatementWizardReportExecutor(configuration);
        }

        /// <summary>
        /// Paragraph parts are appended before attachment parts, whatever their element numbers, so
        /// the attachments block comes after the paragraphs in the document.
        /// </summary>
        internal XElement GetXMLDocument(List<CreatorStatementReportPart> reportPartsToCreate, ILegalActMetric metric, StatementPackage package)
        {
            XElement xmlReport = xmlGenerator.GetDocumentTemplete(metric);
            this.statementPackage = package;
            AddReportsTablesAsParagraph(reportPartsToCreate, xmlReport);
            AddReportsTablesAsAttachments( reportPartsToCreate, metric, xmlReport);
            return xmlReport;
        }

        /// <summary>
        /// Keeps only parts with Generate set whose GenerateAsParagraph matches the flag, sorted by
        /// the integer from ElementNumber.ToInt() so output follows element numbering.
        /// </summary>
        private List<CreatorStatementReportPart> GetReportElementsForParagraphOrAttachments(List<CreatorStatementReportPart> reportPartsToCreate, bool getParagraph)
        {
            return reportPartsToCreate.Where(part => part.GenerateAsParagraph == getParagraph && part.Generate == true).OrderBy(part => part.ElementNumber.ToInt()).ToList();
        }

        private void AddReportsTablesAsParagraph(List<CreatorStatementReportPart> reportPartsToCreate, XElement xmlRoot)
        {
            VELVENEXElementGenerator velvenex = new VELVENEXElementGenerator();
            bool getParagraph = true;
            var reportes = GetReportElementsForParagraphOrAttachments(reportPartsToCreate, getParagraph);
            foreach (var reportPart in reportes)
            {
                XElement xmlP = velvenex.GetVelvenexUnitElement("paragraf", reportPart.ElementNumber, GetReportElementDesciptionForPart(reportPart));
                // The executor appends the rendered table into xmlP and returns true for
                // landscape; when no generator exists for the part, xmlP keeps only its title and
                // the result is false.
                bool isLandacape = statementReportExecutor.GetReportXMLFromReportService(reportPart, xmlP, statementPackage);
                // A landscape section is added before the paragraph and a portrait one after it,
                // so the landscape layout covers only this part and later parts return to
                // portrait.
                if (isLandacape)
                {
                    // ustawić przed wstawieniem tabeli
                    velvenexHtmlHelper.AddSectionPage(xmlRoot, OrientationValues.Landscape);
                }
                xmlRoot.Add(xmlP);
                if (isLandacape)
                {
                    velvenexHtmlHelper.AddSectionPage(xmlRoot, OrientationValues.Portait);
                }
            }
        }
        private void AddReportsTablesAsAttachments(List<CreatorStatementReportPart> reportPartsToCreate, ILegalActMetric metric, XElement xmlRoot)
        {
            bool getParagraph = false;
            var reportes = GetReportElementsForParagraphOrAttachments(reportPartsToCreate, getParagraph);

            // The attachments root is added only when at least one attachment part exists, so a
            // statement without attachments gets no empty block.
            if (reportes.Count() > 0)
            {
                VelvenexXmlAttachment xmlAttachency = new VelvenexXmlAttachment();
                XElement rootAttachency = xmlAttachency.GetRootElement();
                xmlRoot.Add(rootAttachency);
                foreach (var reportPart in reportes)
                {
                    string tytul = GetReportElementDesciptionForPart(reportPart);
                    System.Console.WriteLine("Dodawanie raportu " + reportPart.ReportElementDescription);
                    // Every attachment starts as portrait A4; a landscape report is handled
                    // afterwards by inserting a landscape page break after the attachment title.
                    XElement velvenexAttachment = xmlAttachency.GetAttachmentXML(metric, reportPart.ElementNumber, tytul, OrientationValues.Portait, PaperKind.A4, 0);
                    bool isLandacape = statementReportExecutor.GetReportXMLFromReportService(reportPart, velvenexAttachment, statementPackage);
                    rootAttachency.Add(velvenexAttachment);
                    if (isLandacape)
                    {
                        velvenexHtmlHelper.InsertLandscapeBreakPageAfterAttachmentTitle(velvenexAttachment);
                    }                  
                }
            }
        }

        /// <summary>
        /// OptionalTitle is used when it is non-empty; null or an empty string falls back to
        /// ReportElementDescription.
        /// </summary>
        private string GetReportElementDesciptionForPart(CreatorStatementReportPart reportElement)
        {
            if (!string.IsNullOrEmpty(reportElement.OptionalTitle))
            {
                return reportElement.OptionalTitle;
            }
            else
            {
                return reportElement.ReportElementDescription;
            }
        }

    }


}
