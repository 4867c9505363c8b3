/*
 * Generates WPF report content and pastes it into the editor through IPasteReportToEditorService.
 * One path pastes the first HTML table from WpfReportToHtmlTablesService. The two forecast paths
 * (2020 and 2020 Covid) build XML inside an "akapit" element that starts with a landscape page
 * break, then give each footnote marker an id and link each footnote text to its marker by "nr".
 * Finally they convert the footnote texts into footnote "Item" elements and paste them together
 * with the XML.
 */
using GALRIZO.BestiaPlugin.Model.ZipxXML;

using GALRIZO.BestiaPlugin.Enums;
using EnumerationsXML = GALRIZO.BestiaPlugin.Enums.EnumerationsXML;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020.ColumnsReport;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020.RowsReport;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment2ProjectWPF;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service;
using VELVENEX.Editor.Plugins.Core.API;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Services.HTMLContentPaster
{
    public class WpfHtmlRaportPasteService
    {
        private readonly IPasteReportToEditorService paster;
        private readonly WpfReportToHtmlTablesService tableGenerator;
        public WpfHtmlRaportPasteService(IPasteReportToEditorService legislatorInserter, WpfReportToHtmlTablesService tableGenerator)
        {
            paster = legislatorInserter;
            this.tableGenerator = tableGenerator;
        }
        /// <summary>
        /// This constructor builds its own table generator and an editor paster bound to the given
        /// controller.
        /// </summary>
        public WpfHtmlRaportPasteService(IController controller)
        {
            this.tableGenerator = new WpfReportToHtmlTablesService();
            paster = new PasteReportToEditorService(controller);
        }
        public void GenerateAndInsertToLegislator(PlaningDocumentModel documentModel ,WpfReportOptions userOptions)
        {
            // First() throws when no report is enabled, because the list is then empty. When both
            // reports are enabled the forecast comes first in the list, so only its first part is
            // pasted.
            var output = tableGenerator.GetHtmlReport(documentModel,userOptions).First();
            paster.PasteHtmlToLegislatorEditor(output);
            // Footnotes are appended to the document only when the generated output carries any.
            if (output.FootnotesContent != null)
            {
                paster.AppendFootnotesToZipx(output.FootnotesContent);
            }
        }
        public void GenerateWpfForecast2020AndPasteToLegislator(PlaningDocumentModel document, WpfReportOptions options)
        {

            // The page break element switches the pasted section to landscape orientation before
            // the report table.
            XElement container = new XElement("akapit",
              new XElement("podzial-strony", new XAttribute("orientacja", EnumerationsXML.OrientationValues.Landscape.GetDescription())));

            if (options.WpfForecast.ShowReportInRows)
            {
                var rowsGeneratorVelvenex = new RowsReportGenerator();
                container.Add(rowsGeneratorVelvenex.GetRowsReport(new XmlGeneratorCommonHelper(), document, options, true));
            }
            else
            {
                var columnGeneratorVelvenex = new ColumnsReportGenerator();
                container.Add(columnGeneratorVelvenex.GetColumnsReport(new XmlGeneratorCommonHelper(), document, options, true));
            }

            // BindFootnotes must run first, because GetFootnotesContent reads the "ref" attribute
            // of each footnote text, and only binding guarantees that attribute exists.
            BindFootnotes(container);
            // When the report produced no "tresc-przypisow" element this is null, and
            // GetFootnotesContent then returns null.
            XElement footnoteContainer = container.Descendants().Where(x => x.Name.LocalName == "tresc-przypisow").FirstOrDefault();
            paster.PasteXmlToLegislatorEditor(container, GetFootnotesContent(footnoteContainer));
        }
        /// <summary>
        /// Does the same steps as the 2020 forecast method, but uses the Covid variant of the row
        /// and column generators.
        /// </summary>
        public void GenerateWpfForecast2020CovidAndPasteToLegislator(PlaningDocumentModel document, WpfReportOptions options)
        {

            XElement container = new XElement("akapit",
              new XElement("podzial-strony", new XAttribute("orientacja", EnumerationsXML.OrientationValues.Landscape.GetDescription())));

            if (options.WpfForecast.ShowReportInRows)
            {
                var rowsGeneratorVelvenex = new GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020Covid.RowsReport.RowsReportGenerator();
                container.Add(rowsGeneratorVelvenex.GetRowsReport(new XmlGeneratorCommonHelper(), document, options, true));
            }
            else
            {
                var columnGeneratorVelvenex = new GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020Covid.ColumnsReport.ColumnsReportGenerator();
                container.Add(columnGeneratorVelvenex.GetColumnsReport(new XmlGeneratorCommonHelper(), document, options, true));
            }

            BindFootnotes(container);
            XElement footnoteContainer = container.Descendants().Where(x => x.Name.LocalName == "tresc-przypisow").FirstOrDefault();
            paster.PasteXmlToLegislatorEditor(container, GetFootnotesContent(footnoteContainer));
        }
        private void BindFootnotes(XElement container)
        {
            // The query is lazy and re-runs on each enumeration. Adding attributes does not change
            // which elements match, so the second loop sees the ids that the first loop assigned.
            IEnumerable<XElement> footnotes = container.Descendants().Where(x => x.Name.LocalName == "przypis");
            foreach (var footnote in footnotes)
            {
                // Existing ids are kept, and only markers without an id get a generated one.
                if (footnote.Attribute("id").IsNull())
                {
                    footnote.Add(new XAttribute("id", CommonSharedStringExtensions.GenerateId(string.Empty)));
                }
            }

             
            foreach (var item in container.Descendants().Where(x => x.Name.LocalName == "tresc-przypisu"))
            {
                // Both elements must carry "nr", otherwise .Value throws. The first marker with
                // the same number wins, so a text with nr="1" gets ref set to the id of the marker
                // with nr="1".
                var footnoteId = footnotes.Where(x => x.Attribute("nr").Value == item.Attribute("nr").Value).FirstOrDefault();
                if (footnoteId.IsNotNull())
                {
                    if (item.Attribute("ref").IsNull())
                    {
                        item.Add(new XAttribute("ref", footnoteId.Attribute("id").Value));
                    }
                }
                else
                {
                    // A text with no matching marker still gets a fresh ref, so
                    // GetFootnotesContent can always read that attribute.
                    if (item.Attribute("ref").IsNull())
                    {
                        item.Add(new XAttribute("ref", CommonSharedStringExtensions.GenerateId(string.Empty)));
                    }
                }
            }



        }
        /// <summary>
        /// Produces one Item per child of the footnote container. Each Item takes its Id from the
        /// child's "ref", the current time as ModifiedDate, TabName "tabEdit", the child's
        /// concatenated text as Text, and Type "Normal", in that child order.
        /// </summary>
        private XElement[] GetFootnotesContent(XElement footnotesContentContainer)
        {
            if (footnotesContentContainer.IsNotNull())
            {
                // Every generated element goes into the footnotes XML namespace declared here.
                XNamespace xmlns = "http://zipx.example/footnotes.xsd";
                List<XElement> response = new List<XElement>();
                foreach (var footnote in footnotesContentContainer.Elements())
                {
                    XAttribute attrModiefiedDate = new XAttribute("ModifiedDate", DateTime.Now);
                    XElement element = new XElement(xmlns + "Item",
                             new XAttribute("Id", footnote.Attribute("ref").Value),
                attrModiefiedDate,
                new XElement(xmlns + "TabName", "tabEdit"));
                    XElement type = new XElement(xmlns + "Type", "Normal");
                    XElement textValue = new XElement(xmlns + "Text", footnote.Value);
                    element.Add(textValue);
                    element.Add(type);
                    response.Add(element);
                }
                return response.ToArray();
            }
            return null;
        }
    }
}
