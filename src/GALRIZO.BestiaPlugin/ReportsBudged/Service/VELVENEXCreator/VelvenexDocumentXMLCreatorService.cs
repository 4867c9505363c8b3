/*
 * Builds the XML document for a budget act. The root generator produces the metric or budget-text
 * element. Report parts flagged as paragraphs are appended to that element as paragraph units, and
 * the remaining parts go under a single attachments element. Each part's XML comes from the report
 * factory, which receives a declaration element prepared here for that part. Parts are filtered
 * and sorted by element number before each pass, and the paragraph pass runs first, so paragraphs
 * precede the attachments block. Excel files produced by attachment parts are collected and
 * returned alongside the XML.
 */
namespace GALRIZO.BestiaPlugin.ReportsBudged.Service.VELVENEXCreator
{
    using ZipxXML = GALRIZO.BestiaPlugin.Model.ZipxXML;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using GALRIZO.BestiaPlugin.Actions.Wizzards;
    using GALRIZO.BestiaPlugin.Model;
    using GALRIZO.BestiaPlugin.Model.BudgedCreator;
    using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Models;
    using GALRIZO.BestiaPlugin.ReportsBudged.Service.ReportFactory;
    using GALRIZO.BestiaPlugin.Service;
    using GALRIZO.BestiaPlugin.Service.VELVENEXCreator;
    using GALRIZO.BestiaPlugin.Service.VelvenexXMLElements;
    using VELVENEX.Editor.Plugins.Core.API;

    public class VelvenexDocumentXMLCreatorService
    {
        private BudgedReportFactory reportFactory;

        private XmlGeneratorCommonHelper attachment;

        private IRootDocumentGenerator rootDocumentGenerator;

        /// <summary>
        /// Both public constructors chain to this one through this(). It creates the helper that
        /// builds Excel attachment islands.
        /// </summary>
        private VelvenexDocumentXMLCreatorService()
        {
          this.attachment = new XmlGeneratorCommonHelper();
        }

        public IRootDocumentGenerator RootDocumentGenerator
        {
            get { return this.rootDocumentGenerator; }
            set { this.rootDocumentGenerator = value; }
        }




        /// <summary>
        /// Uses the default root generator, built from the same controller as the report factory.
        /// </summary>
        public VelvenexDocumentXMLCreatorService(IController apiController) : this()
        {
            this.rootDocumentGenerator = new RootDocumentGenerator(apiController);
            this.reportFactory = new BudgedReportFactory(apiController);
        }

        /// <summary>
        /// Lets the caller supply the root generator, while the report factory is still built from
        /// the controller.
        /// </summary>
        public VelvenexDocumentXMLCreatorService(IRootDocumentGenerator rootDocumentGenerator, IController apiController) : this()
        {
            this.rootDocumentGenerator = rootDocumentGenerator;
            this.reportFactory = new BudgedReportFactory(apiController);
        }
        /// <summary>
        /// Get generated XMLDocument
        /// </summary>
        public GeneratorResponse GetXMLDocument(List<CreatorReportPart> reportPartsToCreate, ZipxXML.ILegalActMetric metric)
        {
            // The factory locates the budget text part, not this class, and the result is handed
            // to the overload that builds the root.
            var budgedTextOption = this.reportFactory.GetReportPartBudgedText(reportPartsToCreate);

            return this.GetXMLDocument(reportPartsToCreate, budgedTextOption, metric);
        }


        /// <summary>
        /// Get generated XMLDocument
        /// </summary>
        /// <param name="budgedTextReportPart">Option element Part of text report budged source is in other part of </param>
        public GeneratorResponse GetXMLDocument(List<CreatorReportPart> reportPartsToCreate, CreatorReportPart budgedTextReportPart, ZipxXML.ILegalActMetric metric)
        {
            var response = new GeneratorResponse();
            // This root element is mutated by both passes that follow, and every table is added
            // beneath it.
            var xmlResponse = this.rootDocumentGenerator.GetMetric(budgedTextReportPart, metric);

            this.AddReportsTablesAsParagraph(reportPartsToCreate, xmlResponse);
            var excesls = this.AddReportsTablesAsAttachments(reportPartsToCreate, metric, xmlResponse);

            response.Xml = xmlResponse;
            response.FilesExcel = excesls;
            return response;
        }

       

        private void AddReportsTablesAsParagraph(List<CreatorReportPart> reportPartsToCreate, XElement xmlRoot)
        {
            var velvenexGenerator = new VELVENEXElementGenerator();
            bool getParagraph = true;
            var partsAsParagraph = this.GetReportElementsForParagraphOrAttachments(reportPartsToCreate, getParagraph);
            foreach (var rp in partsAsParagraph)
            {
                // A non-empty optional title replaces the part description as the paragraph
                // heading.
                var elementDeclaration = velvenexGenerator.GetVelvenexUnitElement("paragraf", rp.ElementNumber, this.GetReportElementDesciptionForPart(rp));
                ReportPartItemResult part = this.reportFactory.GetReportXMLFromReportService(rp, elementDeclaration);

                xmlRoot.Add(part.XmlElements);
            }
        }

        private List<ExcelResponseModel> AddReportsTablesAsAttachments(List<CreatorReportPart> reportPartsToCreate, ZipxXML.ILegalActMetric metric, XElement xmlRoot)
        {
            var result = new List<ExcelResponseModel>();
            bool getParagraph = false;

            var partAsAttachment = this.GetReportElementsForParagraphOrAttachments(reportPartsToCreate, getParagraph);
            // The attachments root is added only when at least one attachment part survives
            // filtering, so a document without attachments gets no empty attachments element.
            if (partAsAttachment.Count() > 0)
            {
                var velvenexAttachment = new VelvenexXmlAttachment();

                XElement xmlAttachmentRoot = velvenexAttachment.GetRootElement();
                xmlRoot.Add(xmlAttachmentRoot);

                foreach (var rp in partAsAttachment)
                {
                    try
                    {
                        string indxTitle = GetReportElementDesciptionForPart(rp);

                        // Every declaration is first built portrait on A4. For binary Excel
                        // attachments it is replaced by an island element keyed by the element
                        // number, so the portrait declaration is not used in that case.
                        XElement attachmentDeclaration = velvenexAttachment.GetAttachmentXML(metric, rp.ElementNumber, indxTitle, Enums.EnumerationsXML.OrientationValues.Portait, System.Drawing.Printing.PaperKind.A4);
                        if (rp.GenerateOutputKind == Enums.GenerateOutputKind.BinaryAtachmentExcel)
                        {
                            attachmentDeclaration = this.attachment.GetAttachmentIslandForExcel(rp.ElementNumber);
                        }

                        ReportPartItemResult part = this.reportFactory.GetReportXMLFromReportService(rp, attachmentDeclaration);

                        xmlAttachmentRoot.Add(part.XmlElements);
                        // Only parts whose result names an Excel file are reported back. The file
                        // name is cut from the path, so a path ending in report.xlsx yields
                        // report.xlsx.
                        if (!string.IsNullOrEmpty(part.ExcelFilePath))
                        {
                            ExcelResponseModel el = new ExcelResponseModel { Title = indxTitle, FilePath = part.ExcelFilePath };

                            el.FileName = System.IO.Path.GetFileName(part.ExcelFilePath);
                            el.Number = rp.ElementNumber;
                            result.Add(el);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure is wrapped with the part's description, not its optional
                        // title, and the original is kept as the inner exception. One failing part
                        // aborts the whole attachment pass.
                        throw new Exception(string.Format("Wyjątek przy generowaniu elementu \"{0}\". \nKomunikat błędu: {1}", rp.ReportElementDescription, ex.Message), ex);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Keeps parts that are marked to generate, match the requested placement and are not None,
        /// sorted ascending by ElementNumber. The resolution text is no table: the root generator writes it.
        /// </summary>
        private List<CreatorReportPart> GetReportElementsForParagraphOrAttachments(List<CreatorReportPart> reportPartsToCreate, bool getParagraph)
        {
            // ElementNumber is converted with ToInt before sorting, so 2 is placed before 10,
            // unlike a string ordering.
            return reportPartsToCreate.Where(part => part.GenerateAsParagraph == getParagraph && part.Generate && part.ReportElement != Enums.BudgedCreatorReportElement.None && part.ReportElement != Enums.BudgedCreatorReportElement.BudgedText).OrderBy(part => part.ElementNumber.ToInt()).ToList();
        }
        private string GetReportElementDesciptionForPart(CreatorReportPart reportElement)
        {
            // An empty optional title counts as absent, the same as null.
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
