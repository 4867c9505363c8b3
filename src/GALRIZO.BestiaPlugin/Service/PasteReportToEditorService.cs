/*
 * Appends generated report content to the end of the document open in the editor, through the
 * IController given to the constructor. An HTML table may be preceded by a page break in the
 * requested paper size when it is landscape. XML fragments go in as fragment content, and footnote
 * elements are merged into the document's footnotes file, which the editor then reloads. Dispose
 * has no work to do.
 */
using System;
using System.IO;
using System.Windows;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.ReportsWPF.Services;
using GALRIZO.BestiaPlugin.Utils;
using VELVENEX.Editor.Plugins.Core.API;

namespace GALRIZO.BestiaPlugin.Service
{
    public class PasteReportToEditorService : IPasteReportToEditorService, IDisposable
    {
        /// <summary>
        /// Metoda używana do zaszywania raportów w etreadzie.
        /// Zastąpi funkcjonalność  istniejącą w etreadzie:
        /// - klasa EtreadEditorServices
        /// </summary>
        public IController VelvenexController { get; }
        

        public PasteReportToEditorService(IController velvenexController)
        {
            VelvenexController = velvenexController; 
        }

        public void PasteHtmlToEditor(string htmlReport, bool landscape = true, DocumentPageKindType PaperSize = DocumentPageKindType.A4)
        {
           

            // Only a landscape report gets a next-page break carrying paper size and orientation;
            // a portrait one is appended straight after the existing content.
            if (landscape)
            {
                VelvenexController.AppendDocumentBreak(DocumentBreakType.NextPage, PaperSize, landscape: landscape);
            }
            VelvenexController.AppendDocumentContent(htmlReport, DocumentContentType.Html, DocumentPositionType.DocumentEnd);
        }

        /// <summary>
        /// Doadje pod koniec dokumentu
        /// </summary>
        /// <param name="e"></param>
        /// <param name="footnotesContent"></param> 
        public void PasteXmlToLegislatorEditor(XElement e, XElement[] footnotesContent = null)
        {

            // DoEvents processes the pending Windows Forms messages before the fragment is
            // appended.
            System.Windows.Forms.Application.DoEvents();
            this.VelvenexController.AppendDocumentContent(e.ToString(), DocumentContentType.Fragment,
                DocumentPositionType.DocumentEnd);
            // Footnotes are merged only after the fragment is in the document, and only when an
            // array is passed.
            if (footnotesContent.IsNotNull())
            {
                AppendFootnotesToZipx(footnotesContent);
            }
        }

        public void PasteHtmlToLegislatorEditor(TableContentOutput tableOutput)
        {
         
            if (tableOutput.IsLandscape)
            {
                VelvenexController.AppendDocumentBreak(DocumentBreakType.NextPage, tableOutput.PageSize.GetDocumentPageKind(),
                    landscape: tableOutput.IsLandscape);
            }

            VelvenexController.AppendDocumentContent(tableOutput.XmlTable.ToString(), DocumentContentType.Html, DocumentPositionType.DocumentEnd);
        }

        public void  AppendPageBreak(TableContentOutput tableOutput)
        {
            // Unlike the paste methods, this always adds a break, of type NewPage rather than
            // NextPage, in the table's page size and orientation.
            VelvenexController.AppendDocumentBreak(DocumentBreakType.NewPage, tableOutput.PageSize.GetDocumentPageKind(),
                landscape: tableOutput.IsLandscape);
        }

  
        /// <summary>
        /// używam go, kiedy chce dodac przypisy do dokumentu.
        /// Wymuszam to podejście, ponieważ metoda AppendFootnotes((new[] { element })); działa na nienaprawialmym errorze.
        /// To znczy, pozwala pobrać xml z footnotes.xml, ale put taj metody psuje plik który ja zapisuje.
        /// Dlatego przekazuje tez xmlFootnotesItems  interfejs.
        /// </summary>
        /// <param name="xmlFootnotesItems"></param> 
        public void AppendFootnotesToZipx(XElement[] xmlFootnotesItems)
        {
            // The steps run in order: fetch Properties/footnotes.xml of the current document,
            // write it into a new GUID-named temp folder, append the items to its root and save.
            // The file then goes back into the document's Properties, and footnotes are reloaded
            // so the editor shows them. The GUID folder keeps calls from writing over each other's
            // file.
            var webFile = VelvenexController.GetFile(VelvenexController.GetCurrentDocumentPath(), "Properties/footnotes.xml");

            var tempZipFolderPath =
                Path.Combine(VelvenexController.GetDefaultTempDirectory(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(tempZipFolderPath);

            var fullLocalFilePath = Path.Combine(tempZipFolderPath, "footnotes.xml");

            fullLocalFilePath.ToFile(webFile);

            XElement root = XElement.Load(fullLocalFilePath);
            // Items are added as children of the root element, after any footnotes already there.
            root.Add(xmlFootnotesItems);
            root.Save(fullLocalFilePath);


            VelvenexController.AppendFile(VelvenexController.GetCurrentDocumentPath(),
                fullLocalFilePath, "Properties");


            VelvenexController.ReloadFootnotes();
        }

        public void Dispose()
        {
        }
    }
}
