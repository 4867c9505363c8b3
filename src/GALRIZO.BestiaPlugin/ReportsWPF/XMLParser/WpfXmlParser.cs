/*
 * Parses a planning-document XML file into a PlaningDocumentModel. It checks the root name, then
 * hands each section to its own parser: header, print settings, WPF positions, ventures and the
 * two RTF texts.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Utils;
using System;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.XMLParser
{
    public class WpfXmlParser : IWpfXmlParser
    {
        public PlaningDocumentModel GetModel(string path)
        {

            var xml = XElement.Load(path);
            return GetModel(xml);

        }
        public PlaningDocumentModel GetModel(XElement xml)
        {
            // Any other root name throws, and WpfReportDataSourceService catches that and reports
            // it as a validation failure.
            if (xml.Name.LocalName != "DokumentPlanistyczny")
                throw new Exception("Plik xml nie  został rozpoznany jako dokument planistyczny WPF. Wybierz inny plik");


            var planningDocumentModel = new PlaningDocumentModel();
            var attachmentsXml = XmlHelper.GetDocumentOrMainContainerElement(xml);
            var headerParser = new HeaderParser();
            planningDocumentModel.Header = headerParser.GetHeader(attachmentsXml);
            try
            {
                // Print settings are optional: any exception while reading them is swallowed, and
                // PrinterSettings keeps its default.
                planningDocumentModel.PrinterSettings = headerParser.GetPrinterSettings(attachmentsXml);
            }
            catch { }
            // Every parser below reads from this single Zalaczniki element.
            var wykopisAttachmentXml = attachmentsXml.Element("Zalaczniki");
            var wPositonParser = new WpfPositonParser();
            planningDocumentModel.WPF = wPositonParser.GetWpfPositions(wykopisAttachmentXml);
            var posProjParser = new PositionProjXmlParser();
            planningDocumentModel.Ventures = posProjParser.GetPositons(wykopisAttachmentXml);
            var rtfParser = new RtfDocumentParser();
            planningDocumentModel.AttachmentRTF = rtfParser.GetMainDocumentRft(wykopisAttachmentXml);
            planningDocumentModel.ExplanationRTF = rtfParser.GetExplanationRft(wykopisAttachmentXml);


            return planningDocumentModel;
        }
    }
}
