/*
 * Turns a zipx package into a PDF. It opens the package and takes its act XML, then prepends an
 * empty paragraph and merges the caller's redaction options over the package's own document
 * options. It extracts the package attachments into a fresh per-call temp subfolder and exports
 * through ControllerLegislator into that same subfolder. The XmlInfo controller and the
 * ControllerLegislator are created once per instance and reused by every call.
 */
using System;
using Solmeren.ProjectsCommon;
using Solmeren.ProjectsCommon.Sute;
using Solmeren.Zipx;
using Solmeren.Zipx.Common;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.RootElements.Common;
using VELVENEX.Export.Pdf;
using VELVENEX.Export.Redaction.Abstract;
using VELVENEX.Export.Redaction.XML;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Collections.Generic;
using System.IO;

namespace VELVENEX.Export.Redaction.PDF
{
    public class BinaryAttchmentPdfFromZipx
    {
        GetXmlInfoListBasedXmlFileController xmlInfoController;
        ControllerLegislator controlerLegislator;
        public BinaryAttchmentPdfFromZipx()
        {
            xmlInfoController = new GetXmlInfoListBasedXmlFileController();
            controlerLegislator = new ControllerLegislator(false);
        }

        public FileInfo GeneratePdfFromZipxFile(IRedactionSettings settings, string tempFolder, string filePath)
        {
            // A generated id gives each call its own subfolder, so attachments from different
            // packages do not mix.
            DirectoryInfo diTempAttachment = new DirectoryInfo(Path.Combine(tempFolder, CommonSharedStringExtensions.GenerateId()));
            diTempAttachment.Create();
            
            string pdfTargetFileName = Path.Combine(diTempAttachment.FullName, string.Format("zalacznik_zipx{0}.pdf", CommonSharedStringExtensions.GenerateId()));

            using (IZipxFileController fZipx = ZipxFileController.Open(filePath))
            {
                var actXml = fZipx.GetXml();
                if(actXml.IsNotNull())
                {
                    MargedRedactionDocumentOptionsService margeService = new MargedRedactionDocumentOptionsService();

                    ExportPdfParagraphHelper pdfHelper = new ExportPdfParagraphHelper();
                    pdfHelper.AddEmptyParagrafOnTheDocumentBeginning(actXml);

                    ZipxConfigurationBase zipConfig = new ZipxConfigurationBase(null);
                    zipConfig.LoadConfigurationFromZipx(fZipx);

                   var risedOptions = margeService.MargedRedactionDocumentOptionsData(settings.RedactionDocumentOptionsData, zipConfig.DocumentOptions, settings.MargeConfigurationOptions);
                    // Replacing DocumentOptions before the export is what makes the merged
                    // options, not the package's stored ones, reach ExportToPdf.
                    zipConfig.DocumentOptions = risedOptions;


                    fZipx.SaveAttachmentsTo(diTempAttachment.FullName);

                    List<IXmlInfo> xmlInfoList = xmlInfoController.GetXmlInfoListBasedXmlFile(actXml);

                    
                    // The exporter returns the path it actually wrote, which replaces the planned
                    // name; when GetXml returns null nothing is exported and the returned FileInfo
                    // names the planned, unwritten path.
                    pdfTargetFileName = controlerLegislator.ExportToPdf(xmlInfoList, pdfTargetFileName, fZipx, zipConfig, showProgress, SuteViewType.Normal, null);
                }
            }            
            
            return new FileInfo(pdfTargetFileName);
        }

        /// <summary>
        /// Progress callback for ExportToPdf; it ignores the text and returns 0.
        /// </summary>
        private int showProgress(string text)
        {
            return 0;
        }
    }
}
