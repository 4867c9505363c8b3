/*
 * Exports a legal act to DOCX in two ways. Both first write the act XML to Act_Copy.xml in the
 * configured temp folder and strip amendments when no justification is wanted. Both then build a
 * zipx configuration from defaults plus the merged document options and export to outputAkt.docx
 * in the same folder. ExportToWord2 also repairs attachment numbering, uses a fresh
 * ControllerLegislator per call and lets exceptions propagate; ExportToWord reuses one lazily
 * created ControllerLegislator and turns any exception into a failed GenerartionResult.
 */
using System;
namespace VELVENEX.Export.Redaction.Word
{
    using System.IO;
    using System.Xml.Linq;

    using Solmeren.Common.Enumerations;
    using Solmeren.Domain;
    using Solmeren.ProjectsCommon;
    using Solmeren.ProjectsCommon.Sute;
    using Solmeren.Zipx.Package.Properties;
    using Solmeren.Zipx.Package.Properties.Formatting;


    using VELVENEX.Export.Redaction.Abstract;
    
    internal class WordExportController
    {
        const string xmlTempFileName = "Act_Copy.xml";

        /// <summary>
        /// Created on the first ExportToWord call and kept for later calls on the same instance;
        /// ExportToWord2 does not use it.
        /// </summary>
        private ControllerLegislator legislatorExportControler;

        public WordExportController()
        {
          
        }

        public string SaveActXmlInTempFolder(IExportConfiguration exportConfiguration)
        {
            var tempXmlFilePath = Path.Combine(exportConfiguration.TempFolder, xmlTempFileName);
            exportConfiguration.LegalActXml.Save(tempXmlFilePath);
            // Recording the path on the configuration is a side effect that ExportToWord depends
            // on, since it exports from exportConfiguration.XmlFilePath.
            exportConfiguration.XmlFilePath = tempXmlFilePath;
            return tempXmlFilePath;
        }


        public GenerartionResult ExportToWord2(IExportConfiguration exportConfiguration)
        {
            var exportResult = new GenerartionResult();

            var tempXmlFilePath = SaveActXmlInTempFolder(exportConfiguration);

            RepairAttachmentsExternalEditor repair = new RepairAttachmentsExternalEditor();
            // The repair rewrites the temp copy in place and the export below reads that file, so
            // the configuration's LegalActXml is not changed by the repair.
            repair.RepairAttachments(tempXmlFilePath);

           
            var redactionSettings = exportConfiguration.RedactionSettings;
            if(!redactionSettings.GenerateJustification)
            {
                var legislatorHelper = new LegalActXmlHelper();
                // When justification is not generated, the amendments are removed from the
                // repaired temp file, so the repair is kept.
                legislatorHelper.RemoveAmmendmentsFromXml(XElement.Load(tempXmlFilePath)).Save(tempXmlFilePath);
            }


            var zipxConfig = new ZipxConfigurationBase(null);
            zipxConfig.LoadDefaultSettings();
            zipxConfig.DocumentOptions = exportConfiguration.MargedOptionsLapxAndRedaction;

            // The name is fixed, so a second export into the same temp folder targets the same
            // file.
            var outpuFilePath = Path.Combine(exportConfiguration.TempFolder, "outputAkt.docx");

            // The using block disposes this controller once Export returns.
            using (var controlerLegislator = new ControllerLegislator())
            {
                controlerLegislator.Export(ExportSaveFormat.DOCX, tempXmlFilePath, zipxConfig, outpuFilePath, true, SuteViewType.Normal, false, exportConfiguration.RedactionSettinsXml);
            }

            exportResult.Success = true;
            exportResult.OutputPath = outpuFilePath;
            return exportResult;
        }

        public GenerartionResult ExportToWord(IExportConfiguration exportConfiguration)
        {
            var exportResult = new GenerartionResult();
            
            try
            {
                if (legislatorExportControler == null)
                {
                    legislatorExportControler = new ControllerLegislator(false);
                }

                var tempXmlFilePath = SaveActXmlInTempFolder(exportConfiguration);
                var redactionSettings = exportConfiguration.RedactionSettings;
                 if(!redactionSettings.GenerateJustification)
                {
                    var legislatorHelper = new LegalActXmlHelper();
                    // Unlike ExportToWord2, amendments are removed starting from the in-memory
                    // LegalActXml rather than the saved file, and no attachment repair happens on
                    // this path.
                    legislatorHelper.RemoveAmmendmentsFromXml(exportConfiguration.LegalActXml).Save(tempXmlFilePath);
                }
                

                var outputFilePath = Path.Combine(exportConfiguration.TempFolder, "outputAkt.docx");

                var zipxConfig = new ZipxConfigurationBase(null);
                zipxConfig.LoadDefaultSettings();
                zipxConfig.DocumentOptions = exportConfiguration.MargedOptionsLapxAndRedaction;

                legislatorExportControler.Export(ExportSaveFormat.DOCX, exportConfiguration.XmlFilePath, zipxConfig, outputFilePath, true, false, SuteViewType.Normal, false, exportConfiguration.RedactionSettings);

                exportResult.OutputPath = outputFilePath;
                exportResult.Success = true;
                return exportResult;
            }
                
            catch (System.Exception ex)
            {
                exportResult.Success = false;
                exportResult.ErrorMessage = ex.Message;
                  return exportResult;
            }
           
            finally
            {
                if (xmlTempFileName.FileExists())
                {
                    xmlTempFileName.FileDelete();
                }
            }
        }
    }
}
