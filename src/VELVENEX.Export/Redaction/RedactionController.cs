/*
 * Drives redaction exports of a legal act to PDF and Word. ExportToPDF renders the act XML through
 * ControllerLegislator into outputdocument.pdf in the temp folder. The PDF drawer then adds the
 * header piece and page numbers into a GenerateId-named PDF, and the other top-level files in the
 * temp folder are deleted. One caller-supplied progress delegate is hooked both to this class's
 * event and to the drawer's event. The private helpers turn XML attachments, binary attachments
 * and the main document into separate PDFs in the same folder, carrying the footnote counter
 * between attachments.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Solmeren.Zipx.Package.Properties.Formatting;
using Solmeren.Zipx;
using Solmeren.Zipx.Common;
using Solmeren.Zipx.Package.Properties;
using VELVENEX.Export.Redaction.Abstract;
using VELVENEX.Export.Redaction.PdfDrawerConcrete;
using VELVENEX.Export.Redaction.PDF;
using Solmeren.ProjectsCommon.Sute;
using System.Threading;
using VELVENEX.Export.Redaction.XML;
using Solmeren.Common.Enumerations;
using VELVENEX.Export.Redaction.Word;
using LegislatorWord.Common.Configuration;
using VELVENEX.Export.Redaction.WordMagicConverter;
using Solmeren.Domain.Services.Loggers;
using VELVENEX.Export.Redaction;

namespace VELVENEX.Export.Redaction
{
   public class RedactionController : IDisposable
   {


      private const string CancelByUserMessage = "Anulowano operację na żądanie użytkownika";
      private const string AttributeName_Nr = "nr";
      private const string AttriubuteName_Naglowek = "naglowek";
      private const string Name_Tak = "tak";

      public IRedactionSettings RedactionSettings { get; private set; }

      /// <summary>
      /// Created by PdfDrawerFactory in the public constructor; ExportToPDF and
      /// DrawPieceHeaderAndPageHeaderToPdf both use it for the header and page-number pass.
      /// </summary>
      private IPdfDrawer pdfDrawer;

      public event NotifyDocumentProcessing DocumentGenrationProgress;

      /// <summary>
      /// Set by the constructor and reset from the configuration by ExportToPDF and
      /// GeneratePdfByXmlInfos; CleanTempFolder and the attachment helpers work inside it.
      /// </summary>
      private string TempFolder { get; set; }

      private RedactionController()
      {

      }

      /// <summary>
      /// The same delegate is added to the event and to the drawer, so drawer messages reach the
      /// caller without passing through this class.
      /// </summary>
      public RedactionController(string tempFolderForOperation, NotifyDocumentProcessing progreddelegate) : this()
      {
         DocumentGenrationProgress += progreddelegate;
         pdfDrawer = PdfDrawerFactory.GetPdfDrawerIText();
         pdfDrawer.onDocumentProcessing += progreddelegate;
         TempFolder = tempFolderForOperation;
      }

      private void RedactionController_DocumentGenrationProgress(string message)
      {
         if (DocumentGenrationProgress != null)
            DocumentGenrationProgress(message);
      }

      /// <summary>
      /// Like the method above, but in the int-returning callback form passed to
      /// ControllerLegislator.ExportToPdf; the returned 0 carries no meaning here.
      /// </summary>
      private int OnShowProgress(string message)
      {
         if (DocumentGenrationProgress != null)
            DocumentGenrationProgress(message);
         return 0;
      }
      #region GenerationResult

      /// <summary>
      /// Failures in the main steps come back in the result with Success false. Cancellation seen
      /// before generation surfaces as GeneratePdfByXmlInfos' exception message, while cancellation
      /// seen after it returns CancelByUserMessage.
      /// </summary>
      public GenerartionResult ExportToPDF(IExportConfiguration configuration, CancellationToken cancellationToken)
      {

         GenerartionResult result = new GenerartionResult();
         RedactionController_DocumentGenrationProgress("Rozpoczęto generowanie dokumentu");
         try
         {
            TempFolder = configuration.TempFolder;
            string outputPdfPath = Path.Combine(TempFolder, string.Empty.GenerateId() + ".pdf");
            // Stored on the settings so code given only RedactionSettings can check it, as
            // CreateAttachmentPdf does.
            configuration.RedactionSettings.CancellationToken = cancellationToken;
            if (configuration.RedactionSettings.GenerateJustification == false)
            {
               // Without justification, amendments are stripped and the result is saved over
               // XmlFilePath, replacing the copy ExportConfiguration wrote.
               var helperx = new LegalActXmlHelper();
               helperx.RemoveAmmendmentsFromXml(configuration.LegalActXml).Save(configuration.XmlFilePath);
            }
            int lastPageNumber = 0;

            string tempFilePath = GeneratePdfByXmlInfos(configuration, cancellationToken);
            if (cancellationToken.IsCancellationRequested)
            {
               result.ErrorMessage = CancelByUserMessage;
               return result;
            }
            // A null path from the renderer becomes an exception so the catch below reports it.
            if (tempFilePath == null)
            {
               throw new Exception("Nie udało się wygenrować pliku dla tego dokumentu");
            }
            RedactionController_DocumentGenrationProgress("Generowanie winiety i nagłówków");
            // The drawer's returned path replaces the GenerateId-based one and becomes OutputPath.
            outputPdfPath = pdfDrawer.AddHeaderPieceAndPageNumberToPdf(tempFilePath, outputPdfPath, out lastPageNumber, configuration.RedactionSettings);
            
            RedactionController_DocumentGenrationProgress("Kończenie generowania");
            result.OutputPath = outputPdfPath;
            result.Success = true;
            result.LastPageNumber = lastPageNumber;
            return result;

         }
         catch (Exception ex)
         {
            result.Success = false;
            result.ErrorMessage = ex.Message;
            return result;
         }
         finally
         {
            RedactionController_DocumentGenrationProgress("Usuwanie plików tymczasowych");
            // On success only OutputPath survives; after a failure or cancellation OutputPath is
            // null, so every top-level file in the temp folder is deleted.
            if (TempFolder != null)
               CleanTempFolder(result.OutputPath);
         }

      }



      /// <summary>
      /// Changes the act XML in place before export: binary attachments are first moved from the
      /// root into the attachments container, then island HTML is merged in using the original
      /// package and the temp folder.
      /// </summary>
      public static void ModifyXmlForMelberelDifferences(IZipxFileController fOryginal, XElement actXml, string tempFolder)
      {
         XmlFilterMELBEREL xmlFilterMELBEREL = new XmlFilterMELBEREL();
         xmlFilterMELBEREL.MoveBinaryAttachmentsFromRootElementToAttachmentsContainer(actXml);
         xmlFilterMELBEREL.MargeIslandHtml(fOryginal, actXml, tempFolder);
      }

      /// <summary>
      /// Returns whatever path ControllerLegislator.ExportToPdf reports, which the caller checks
      /// for null; the fixed name outputdocument.pdf means each run overwrites the last.
      /// </summary>
      private string GeneratePdfByXmlInfos(IExportConfiguration exportConfiguration, CancellationToken cancellationToken)
      {
         if (cancellationToken.IsCancellationRequested)
            throw new Exception("Anulowano operację podczas generowania treści aktu");         
         string outputPdfPath = Path.Combine(exportConfiguration.TempFolder, "outputdocument.pdf");
         TempFolder = exportConfiguration.TempFolder;
         if (TempFolder == null)
         {
            throw new Exception("Nie ustawiono katalogu tymczasowego");
         }
         RedactionController_DocumentGenrationProgress("Generowanie plików pdf na podstawie xml");

         var optionsDocxConfiguration = exportConfiguration.MargedOptionsLapxAndRedaction;

         using (IGetXmlInfoListBasedXmlFileController controller = new GetXmlInfoListBasedXmlFileController())
         {
            // The XML info list is built from the in-memory LegalActXml, not from XmlFilePath.
            List<IXmlInfo> xmllist = controller.GetXmlInfoListBasedXmlFile(exportConfiguration.LegalActXml);
            var cnfg = exportConfiguration.RedactionSettings;
            cnfg.CancellationToken = cancellationToken;
            // Default zipx settings are loaded first, then their document options are replaced by
            // the merged zipx and redaction options.
            ZipxConfigurationBase configura = new ZipxConfigurationBase(null);
            configura.LoadDefaultSettings();
            configura.DocumentOptions = optionsDocxConfiguration;
            using (ControllerLegislator controllerL = new ControllerLegislator(false))
            {
               outputPdfPath = controllerL.ExportToPdf(xmllist, outputPdfPath, null,
                  configura, OnShowProgress, SuteViewType.PdfLegislator, cnfg);
            }
         }
         return outputPdfPath;
      }
      #endregion

      #region aspose functions
      /// <summary>
      /// Adds the header piece and page numbers to an existing PDF, writing OutpuFile.pdf in
      /// TempFolder, which must already be set. OutputPath is assigned before drawing, so the
      /// cleanup keeps that path even if drawing fails; it deletes the other top-level files,
      /// including the input if it lies in TempFolder.
      /// </summary>
      public GenerartionResult DrawPieceHeaderAndPageHeaderToPdf(IRedactionSettings redactionSetting, string pathToPdf)
      {

         GenerartionResult result = new GenerartionResult();
         try
         {
            FileInfo info = new FileInfo(pathToPdf);
            if (!info.Exists)
               throw new Exception("Nie znaleziono pliku pdf w podanej lokalizacji");

            result.OutputPath = Path.Combine(TempFolder, "OutpuFile.pdf");

            int lastPageNumber = 0;
            pdfDrawer.AddHeaderPieceAndPageNumberToPdf(info.FullName, result.OutputPath, out lastPageNumber, redactionSetting);
            result.Success = true;
            result.LastPageNumber = lastPageNumber;
            return result;

         }
         catch (Exception ex)
         {
            result.Success = false;
            result.ErrorMessage = ex.Message;
            return result;
         }
         finally
         {
            CleanTempFolder(result.OutputPath);
         }
      }

      /// <summary>
      /// Hands the whole job to WordExportController.ExportToWord2; unlike the PDF paths,
      /// exceptions from it are not caught here.
      /// </summary>
      public GenerartionResult ExportToWord(IExportConfiguration exportConfiguration)
      {
         GenerartionResult result = new GenerartionResult();

         WordExportController wordExportController = new WordExportController();
         return wordExportController.ExportToWord2(exportConfiguration);
      }
      #endregion
      #region private helpers
      /// <summary>
      /// Deletes top-level files only, skipping any that can't be deleted. A null or empty
      /// exceptFile deletes everything; otherwise each file's full path is compared to it as an
      /// exact string.
      /// </summary>
      private void CleanTempFolder(string exceptFile)
      {
         DirectoryInfo di = new DirectoryInfo(TempFolder);
         foreach (FileInfo file in di.GetFiles())
         {
            if (!string.IsNullOrEmpty(exceptFile))
            {
               if (exceptFile != file.FullName)
               {
                  try { file.Delete(); }
                  catch { }
               }
            }
            else
            {
               try { file.Delete(); }
               catch { }
            }
         }
      }

      /// <summary>
      /// Renders one XML attachment or justification to &lt;TempFolder&gt;\&lt;id&gt;.pdf, using a
      /// generated id when the element has none. The footnote counter is handed to
      /// ControllerLegislator before export and advanced from the attachment's footnotes
      /// afterwards, so the order of calls sets the numbering. Every failure, including
      /// cancellation, is rethrown as a plain Exception naming the attachment id, which is still
      /// empty if the failure comes before the id is read.
      /// </summary>
      private FileInfo CreateAttachmentPdf(XmlDocumentPartInfo attachmenPart, IExportConfiguration configuration, FootNoteNumberManager footnoteManager)
      {
         string attachmentId = string.Empty;
         try
         {
            if (attachmenPart.XML == null)
            {
               throw new ArgumentNullException(
                   "attachment", "Nie przekazano wymaganego parametru 'attachment'!");
            }

            if (!IsAttachmentOrAmendment(attachmenPart.XML))
            {
               throw new NotSupportedException(
                   "Wskazany element nie jest załącznikiem XML!");
            }

            if (configuration == null)
            {
               throw new ArgumentNullException(
                   "configuration", "Nie przekazano wymaganego parametru 'configuration'!");
            }

            attachmentId = attachmenPart.XML.Attribute("id").Value();

            if (string.IsNullOrEmpty(attachmentId))
            {
               attachmentId = string.Empty.GenerateId();
            }

            string attachmentPath = Path.Combine(TempFolder, attachmentId + ".pdf");

            if (configuration.RedactionSettings.CancellationToken.IsCancellationRequested)
            {

               throw new OperationCanceledException(CancelByUserMessage);
            }

            using (ControllerLegislator controller = new ControllerLegislator(false))
            {
               controller.CurrentPdfFootnoteNumber = footnoteManager.CurrentPdfFootnoteNumber;
               bool generatePdfDocuments = true;
               SuteViewType viewType = SuteViewType.PdfLegislator;
               bool landscapeSupport = true;
               var documentOptionsData = new ZipxConfigurationBase(null);
               documentOptionsData.LoadDefaultSettings();
               // The merged options are passed as a Clone, not as the instance the configuration
               // holds.
               documentOptionsData.DocumentOptions = configuration.MargedOptionsLapxAndRedaction.Clone(); ;

               controller.ExportAttachment(ExportSaveFormat.PDF,
                  attachmenPart.XML, TempFolder, documentOptionsData, attachmentPath,
                  generatePdfDocuments, landscapeSupport, viewType, configuration.LegalActXml, configuration.RedactionSettings);
               footnoteManager.CalculateNextFootnoteNumber(attachmenPart.XML);


               return new FileInfo(attachmentPath);
            }
         }
         catch (Exception ex)
         {
            throw new Exception(
                String.Format("Generowanie załącznika o ID: {0} spowodowało wyjątek: {1}",
                attachmentId, ex.Message), ex);
         }
      }

      /// <summary>
      /// Matches on local name only, so any XML namespace is ignored.
      /// </summary>
      private static bool IsAttachmentOrAmendment(XElement attachmentXml)
      {
         return
         attachmentXml.Name.LocalName == "zalacznik"
          ||
         attachmentXml.Name.LocalName == "uzasadnienie";
      }
      /// <summary>
      /// Produces the binary attachment's PDF, then stamps a header on it when the attachment's XML
      /// asks for one; Refresh reloads file state written after the FileInfo was created.
      /// </summary>
      private FileInfo CreateBinaryAttachmentPdf(XElement attachment, IExportConfiguration configuration)
      {
         var config = configuration.RedactionSettings;
         BinaryAttachmentController controller = new BinaryAttachmentController();
         FileInfo result = controller.CreateBinaryAttachmentPdf(attachment, config, TempFolder);
         result = AddHeaderToBinaryAttachment(configuration, attachment, result);
         result.Refresh();
         return result;
      }

      private FileInfo AddHeaderToBinaryAttachment(IExportConfiguration configuration, XElement xmlatachment, FileInfo inputout)
      {
         BinaryAttachmentHeaderParser headerParser =
            new BinaryAttachmentHeaderParser(xmlatachment, configuration.RedactionSettings);

         HeaderDataArgs args = headerParser.GetHeaderOptions();
         // When no header content is requested, the input file is returned unchanged.
         if (args.IsSomethingToGenerate())
         {
            VELVENEX.Export.Redaction.PdfDrawerConcrete.ITextDrawer.TextPdfDrawerAttachmentHeader textPdfDrawerAttachmentHeader =
               new VELVENEX.Export.Redaction.PdfDrawerConcrete.ITextDrawer.TextPdfDrawerAttachmentHeader(args);
            var info = textPdfDrawerAttachmentHeader.AddHeaderToBinaryAttachment(inputout, configuration);
            return info;
         }
         return inputout;
      }

      /// <summary>
      /// Generuje plik pdf na podstawie xml dokumnetu
      /// </summary>
      /// <param name="xml">Plik xml w formacie aktu legislacyjnego</param>
      /// <param name="exportConfig">Dodatkowa konfiguracja eksportu</param>
      private FileInfo GenerateMainDocument(XElement xml, IExportConfiguration exportConfig)
      {
         RedactionController_DocumentGenrationProgress("Generowanie głównego dokumentu z XML");

         // Fixed file name, so each call overwrites the previous main-document XML in the temp
         // folder.
         string pathToxmlWithoutAttachments = (Path.Combine(TempFolder, "xmMainDocumentNoAttachments.xml"));
         xml.Save(pathToxmlWithoutAttachments);

         return CreateLegalActPdf(pathToxmlWithoutAttachments, exportConfig);
      }

      /// <summary>
      /// Builds PDF export arguments around XmlFilePath that leave out binary attachments; unlike
      /// CreateLegalActPdf, it passes the merged options without cloning them.
      /// </summary>
      public ExportDocumentArgs GetRedactionExportConfigPDF(IExportConfiguration config, string destPath)
      {
         ZipxConfigurationBase configLapx = new ZipxConfigurationBase(null);
         configLapx.LoadDefaultSettings();
         configLapx.DocumentOptions = config.MargedOptionsLapxAndRedaction;
         ExportDocumentArgs result = new ExportDocumentArgs()
         {
            DestFilePath = destPath,
            ZipxConfiguration = configLapx,
            XmlFilePath = config.XmlFilePath,
            WithoutBinaryAttachments = true,
            SaveOriginalImageFileNames = false,
            LandscapeSupport = true,
            RedactionSettings = config.RedactionSettings,
            Format = ExportSaveFormat.PDF,
            SuteViewType = SuteViewType.PdfLegislator,
         };
         return result;
      }

      private FileInfo CreateLegalActPdf(string patToXmlDocumetn, IExportConfiguration config)
      {
         bool generateTextDocuments = true;
         bool landscapeSupport = true;

         using (ControllerLegislator controller = new ControllerLegislator(false))
         {
            ZipxConfigurationBase configLapx = new ZipxConfigurationBase(null);
            configLapx.LoadDefaultSettings();
            configLapx.DocumentOptions = config.MargedOptionsLapxAndRedaction.Clone();
            // A GUID in the name keeps PDFs from several calls apart in one temp folder.
            string tempPath = Path.Combine(config.TempFolder, string.Format("attachmentFromXml_{0}.pdf", Guid.NewGuid().ToString()));
            controller.Export(ExportSaveFormat.PDF, patToXmlDocumetn,
               configLapx, tempPath, generateTextDocuments, landscapeSupport, SuteViewType.PdfLegislator, false, config.RedactionSettings);
            // Returned without checking that the export wrote the file.
            FileInfo info = new FileInfo(tempPath);
            return info;
         }
      }
      #endregion
      /// <summary>
      /// Releases nothing; implementing IDisposable only lets callers wrap the controller in a
      /// using block.
      /// </summary>
      public void Dispose()
      {
      }
   }
}
