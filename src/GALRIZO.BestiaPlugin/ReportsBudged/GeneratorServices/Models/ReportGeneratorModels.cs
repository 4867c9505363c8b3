/*
 * Plain carriers for report generation results. ReportHeaderToAct pairs a show flag with header
 * text. ReportPartItemResult collects the XML elements produced for one CreatorReportPart, plus an
 * optional Excel file path, and lets callers append elements one at a time or as a list.
 */
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Models
{
    public class ReportHeaderToAct
    {
        public bool ShowHeader { get; set; }

        public string HeaderText { get; set; }
    }

    public class ReportPartItemResult
    {
        public List<XElement> XmlElements { get; }

        public string ExcelFilePath { get; set; }

        public CreatorReportPart ReportPart { get; }

        public ReportPartItemResult() : base()
        {
            XmlElements = new List<XElement>();
        }

        /// <summary>
        /// Chains to the parameterless constructor so XmlElements exists before ReportPart is set;
        /// both are get-only, so neither can be replaced later.
        /// </summary>
        public ReportPartItemResult(CreatorReportPart reportPart) : this()
        {
            ReportPart = reportPart;
        }

        public void Add(List<XElement> xmlElements) => XmlElements.AddRange(xmlElements);

        public void Add(XElement xmlElements) => XmlElements.Add(xmlElements);
    }
}
