/*
 * Exports a document tree to XML files on disk, each call working in its own new GUID-named
 * subfolder of the given directory. XmlExportController builds the main XML and, optionally, a
 * formatting XML, and each one is saved under its own uppercase GUID file name. Before the
 * standard export, two static XmlExportController events are hooked to handlers here, so the
 * controller can get legislative body names and the mark id through the shared API controller. The
 * void overloads call the string-returning ones and then open the saved main file, and
 * GetXmlFromZipx saves XML taken straight from the zipx package and opens it the same way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CommonShared.Extensions;
using LegislatorWord.Common.Configuration;
using LegislatorWord.Configuration;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.ENadzorDocument;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Templates;
using LegislatorWord.Xml;
using System.Xml.Linq;
using Word = Microsoft.Office.Interop.Word;

namespace LegislatorWord.Document.Main.Providers
{
    public class DocumentXmlManager : IDocumentXmlManager
    {
        #region Konstruktor
        /// <summary>
        /// Konstruktor
        /// </summary>
        public DocumentXmlManager()
        {

        }
        #endregion Konstruktor

        /// <summary>
        /// Tworzenie XML
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="attributes"></param>
        /// <param name="sections"></param>
        /// <param name="attachmentsFiles"></param>
        /// <param name="paragaraphsCount"></param>
        /// <returns></returns>
        public string CreateXML(string xmlDirectoryMain, ITreeElem<IDocumentElement> tree,
            List<IDocGroupAttribute> attributes, List<IWordSection> sections, out string xmlFilePath, out List<string> attachmentsFiles, int paragaraphsCount, LegislatorInfo legislatorInfo,
            IDocTableElement documentFirstTable, bool createFormattingXml, out string formattingXmlFilePath)
        {
            try
            {
                // Out parameters start as null so the caller gets null for any file that is not
                // written.
                xmlFilePath = null;
                formattingXmlFilePath = null;

                string result = null;
                string fileName = null;

                // A fresh GUID folder per call keeps files from separate exports apart, and
                // CreateDirectory also creates xmlDirectoryMain if it does not exist.
                string xmlDirectory = Path.Combine(xmlDirectoryMain, Guid.NewGuid().ToString());
                Directory.CreateDirectory(xmlDirectory);

                // The handler is subscribed only while the controller reports none assigned, so
                // repeated exports do not add it again.
                if (!XmlExportController.LegislativeBodyFromLegislatorConfigEventHandlerAssigned)
                {
                    XmlExportController.LegislativeBodyFromLegislatorConfig += XmlExportController_LegislativeBodyFromLegislatorConfig;
                }

                if (!XmlExportController.ReadMarkIdEventHandlerAssigned)
                {
                    XmlExportController.ReadMarkId += XmlExportController_ReadMarkId;
                }

                // Fallback status text, used when there is no API controller or it returns no mark
                // info; otherwise the status description is lowercased and trimmed.
                string markStatusDescription = "projekt";

                var controller = LegislatorInfoController.ApiController;
                if (controller.IsNotNull())
                {
                    // legislatorInfo is dereferenced here and again in the export call below, so
                    // it must not be null.
                    var markInfo = controller.GetMarkInfo(legislatorInfo.ZipxFilePath);

                    if (markInfo.IsNotNull())
                    {
                        markStatusDescription = markInfo.Status.GetDescription().ToLower().Trim();
                    }
                }

                XElement formattingXml;
                // The controller fills attachmentsFiles and formattingXml; a null formattingXml
                // means no formatting file is written.
                var xml = XmlExportController.CreateXML(xmlDirectory, tree, attributes, sections, out attachmentsFiles,
                      paragaraphsCount, legislatorInfo.ZipxFilePath, markStatusDescription, documentFirstTable, out formattingXml, createFormattingXml);

                if (formattingXml != null)
                {
                    // Guid.ToString() with no format argument has no braces, so the Replace calls
                    // leave it unchanged and the name ends up as the uppercase GUID plus ".xml".
                    var name = Guid.NewGuid().ToString().Replace("{", string.Empty).Replace("}", string.Empty).ToUpper().Trim() + ".xml";
                    var fullName = Path.Combine(xmlDirectory, name);
                    formattingXml.Save(fullName);
                    formattingXmlFilePath = fullName;
                }

                // When the main XML is null the result stays null, even though the folder was
                // created and a formatting file may already have been saved there.
                if (xml != null)
                {
                    fileName = Guid.NewGuid().ToString().Replace("{", string.Empty).Replace("}", string.Empty).ToUpper().Trim() + ".xml";
                    var fullName = Path.Combine(xmlDirectory, fileName);
                    xml.Save(fullName);
                    xmlFilePath = Path.Combine(xmlDirectory, fileName);
                    // The directory is returned, not the file; the full file path goes out through
                    // xmlFilePath.
                    result = xmlDirectory;
                }

                return result;
            }
            catch (Exception ex)
            {
                // Any failure, from creating the folder to saving, is rethrown with a prefixed
                // message and the original kept as the inner exception.
                throw new Exception($"Błąd podczas tworzenia XML: {ex.Message}", ex);
            }
        }

        public void CreateXML(string xmlDirectory, List<IDocGroupAttribute> attributes, List<IWordSection> sections,
            int paragraphsCount, LegislatorInfo legislatorInfo, ITreeElem<IDocumentElement> tree, IDocTableElement documentFirstTable, 
            bool createFormattingXml, out string formattingXmlFilePath)
        {
            // The attachments list is discarded; only the main file path is used.
            var result = CreateXML(xmlDirectory, tree, attributes, sections, out string fileName, out List<string> attachmentsFiles,
                paragraphsCount, legislatorInfo, documentFirstTable, createFormattingXml, out formattingXmlFilePath);

            if (result != null)
            {
                // Process.Start with a file path hands it to the shell, which opens it in the
                // program associated with .xml files.
                System.Diagnostics.Process.Start(System.IO.Path.Combine(result, fileName));
            }
        }

        public void CreateXML_ENadzor(string xmlDirectory, List<IDocGroupAttribute> attributes, List<IWordSection> sections,
            int paragraphsCount, LegislatorInfo legislatorInfo, ITreeElem<IDocumentElement> tree, bool createFormattingXml,
            out string formattingXmlFilePath, ENadzorDokument doc)
        {
            // Same wrapper as above, but for the ENadzor export, which takes the ENadzorDokument
            // instead of a first table.
            var result = CreateXML_ENadzor(xmlDirectory, tree, attributes, sections, out string fileName, out List<string> attachmentsFiles,
                paragraphsCount, legislatorInfo, createFormattingXml, out formattingXmlFilePath, doc);

            if (result != null)
            {
                System.Diagnostics.Process.Start(System.IO.Path.Combine(result, fileName));
            }
        }


        /// <summary>
        /// Tworzenie XML dla RSD
        /// </summary>
        /// <param name="xmlDirectory"></param>
        /// <param name="attributes"></param>
        /// <param name="sections"></param>
        /// <param name="paragraphsCount"></param>
        /// <param name="legislatorInfo"></param>
        /// <param name="tree"></param>
        public string CreateXML_ENadzor(string xmlDirectoryMain, ITreeElem<IDocumentElement> tree,
            List<IDocGroupAttribute> attributes, List<IWordSection> sections, out string xmlFilePath, out List<string> attachmentsFiles, int paragaraphsCount, LegislatorInfo legislatorInfo,
            bool createFormattingXml, out string formattingXmlFilePath, ENadzorDokument doc)
        {
            try
            {
                xmlFilePath = null;
                formattingXmlFilePath = null;

                string result = null;
                string fileName = null;

                string xmlDirectory = Path.Combine(xmlDirectoryMain, Guid.NewGuid().ToString());
                Directory.CreateDirectory(xmlDirectory);

                XElement formattingXml;
                // Unlike CreateXML, this path neither hooks the controller events nor looks up the
                // mark status; it passes doc to the controller instead.
                var xml = XmlExportController.CreateXML_ENadzor(xmlDirectory, tree, attributes, sections, out attachmentsFiles,
                      paragaraphsCount, legislatorInfo.ZipxFilePath, doc, out formattingXml, createFormattingXml);

                if (formattingXml != null)
                {
                    var name = Guid.NewGuid().ToString().Replace("{", string.Empty).Replace("}", string.Empty).ToUpper().Trim() + ".xml";
                    var fullName = Path.Combine(xmlDirectory, name);
                    formattingXml.Save(fullName);
                    formattingXmlFilePath = fullName;
                }

                if (xml != null)
                {
                    fileName = Guid.NewGuid().ToString().Replace("{", string.Empty).Replace("}", string.Empty).ToUpper().Trim() + ".xml";
                    var fullName = Path.Combine(xmlDirectory, fileName);
                    xml.Save(fullName);
                    xmlFilePath = Path.Combine(xmlDirectory, fileName);
                    result = xmlDirectory;
                }

                return result;
            }
            catch (Exception ex)
            {
                throw new Exception($"Błąd podczas tworzenia XML: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Export XML z zipx
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="xmlDirectory"></param>
        /// <returns></returns>
        public bool GetXmlFromZipx(Word.Document doc, string xmlDirectoryMain)
        {
            try
            {
                // The info controller wraps the shared API controller and reads the legislator
                // info attached to the Word document.
                Templates.ILegislatorInfoController lii = new Templates.LegislatorInfoControllerImp(Templates.LegislatorInfoController.ApiController);
                // The zipx path is read before the API null check, so a document without
                // legislator info fails here and is rethrown below.
                var zipxPath = lii.GetLegislatorInfo(doc).ZipxFilePath;

                var apiController = lii.ApiController;

                if (apiController.IsNotNull())
                {
                    // True is returned whenever an API controller exists, even when it yields no
                    // XML and the new folder is left empty.
                    var xml = apiController.GetXmlFromZipx(zipxPath);

                    string fileName = null;
                    var xmlDirectory = Path.Combine(xmlDirectoryMain, Guid.NewGuid().ToString());
                    Directory.CreateDirectory(xmlDirectory);

                    if (xml != null)
                    {
                        fileName = Guid.NewGuid().ToString().Replace("{", string.Empty).Replace("}", string.Empty).ToUpper().Trim() + ".xml";
                        var fullName = Path.Combine(xmlDirectory, fileName);
                        xml.Save(fullName);
                        System.Diagnostics.Process.Start(fullName);
                    }
                    return true;
                }

            }
            catch(Exception ex)
            {
                // The exception is rewrapped with the same message, keeping the original as the
                // inner exception.
                throw new Exception(ex.Message, ex);
            }
            

            // False is reached only when there is no API controller.
            return false;
        }

        /// <summary>
        /// Handler for ReadMarkId: reads Properties/mark.xml from the zipx package and passes back
        /// its Id attribute.
        /// </summary>
        private void XmlExportController_ReadMarkId(string zipxFilePath, ref string id)
        {
            // Reset first, so the caller receives an empty id if the controller, the file or the
            // parsed XML is missing.
            id = string.Empty;
            var controller = LegislatorInfoController.ApiController;
            if (controller.IsNotNull())
            {
                var content = controller.GetFile(zipxFilePath, "Properties/mark.xml");

                if (content.IsNotNull())
                {
                    var xml = content.ToXElement();

                    if (xml.IsNotNull())
                    {
                        id = xml.Attribute("Id").Value();
                    }
                }
            }
        }

        /// <summary>
        /// Handler for LegislativeBodyFromLegislatorConfig: the API looks up nominative and
        /// genitive names for inputText in its configuration.
        /// </summary>
        private void XmlExportController_LegislativeBodyFromLegislatorConfig(string inputText, ref string nameNominative, ref string nameGenetive)
        {
            // Both names are cleared first, so they come back null when there is no API
            // controller.
            nameNominative = null;
            nameGenetive = null;

            var controller = LegislatorInfoController.ApiController;
            if (controller.IsNotNull())
            {
                controller.GetLegislativeNameFromConfiguration(inputText, out nameNominative, out nameGenetive);
            }

        }
    }
}
