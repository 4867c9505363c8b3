/*
 * Pushes generated reports into the editor, as HTML, as TableContentOutput or as XML with
 * footnotes. It extends IDisposable, so callers should dispose it when finished.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Services;
using VELVENEX.Editor.Plugins.Core.API;
using System;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Service
{
    public interface IPasteReportToEditorService:IDisposable
    {
        /// <summary>
        /// Defaults to landscape and DocumentPageKindType.A4.
        /// </summary>
        void PasteHtmlToEditor(string htmlReport, bool landscape = true, DocumentPageKindType PaperSize = DocumentPageKindType.A4);

        void PasteHtmlToLegislatorEditor(TableContentOutput tableOutput);

        void AppendPageBreak(TableContentOutput tableOutput);

        /// <summary>
        /// footnotesContent defaults to null.
        /// </summary>
        void PasteXmlToLegislatorEditor(XElement e, XElement[] footnotesContent = null);

        void AppendFootnotesToZipx(XElement[] xmlFootnotesItems);
    }
}
