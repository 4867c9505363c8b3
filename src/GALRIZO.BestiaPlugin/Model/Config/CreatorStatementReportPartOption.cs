/*
 * Stores the saved settings of one statement creator element, including paragraph-group mappings,
 * and writes them to and reads them from a CreatorReportPartOption XML element. Unlike the budget
 * option, the element is part of the XML. Load parses ReportElement first and replaces the element
 * given to the constructor, so the object can be created with None and then filled from a node.
 * Each mapping child is loaded into a new ParagrafGroupMappingItem and tagged with the element
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.Model.Config
{
    public class CreatorStatementReportPartOption : ICreatorReportPartOption
    {
        /// <summary>
        /// Set by the constructor, SetReportOption and Load; ReportElement, GetSortOrderValue and
        /// GetDescription all derive from it.
        /// </summary>
        StatementCreatorReportElement _reportElement { get; set; }

        public string ReportElement { get => _reportElement.ToString(); }
        public List<ParagrafGroupMappingItem> ParagraphOptions { get; set; }
        public string OptionalTitle { get; set; }

        
        public bool GenerateAsParagraph { get; set; }

        public StatementCreatorReportElement GetReportElement() => _reportElement;
        public int GetSortOrderValue() => _reportElement.GetSortOrderValue();

        public GenerateOutputKind GenerateOutputKind { get; set; }

        /// <summary>
        /// Changes only the element; the title taken from the previous element's description stays
        /// as it is.
        /// </summary>
        public void SetReportOption(StatementCreatorReportElement reportElement)
        {
            _reportElement = reportElement;
        }
        public CreatorStatementReportPartOption(StatementCreatorReportElement elementReport)
        {
            ParagraphOptions = new List<ParagrafGroupMappingItem>();
            this._reportElement = elementReport;
            this.OptionalTitle = elementReport.GetDescription();
        }

        public XElement GetXml()
        {
            var xml = new XElement("CreatorReportPartOption");
            xml.Add(new XElement("ReportElement", this.ReportElement));
            xml.Add(new XElement("GenerateAsParagraph", this.GenerateAsParagraph));
            xml.Add(new XElement("OptionalTitle", this.OptionalTitle));
            xml.Add(new XElement("GenerateOutputKind", this.GenerateOutputKind));
            
            // The ParagraphOptions node is written even when there are no mappings or the list is
            // null, so XML written here always contains it for Load.
            var xamlSettings = new XElement("ParagraphOptions");
            if (ParagraphOptions != null)
            {
                foreach (var item in ParagraphOptions)
                {
                    xamlSettings.Add(item.GetXML());
                } 
            }

            xml.Add(xamlSettings);

            return xml;
        }

        public void Load(XElement xml)
        {
            if (xml.Name == "CreatorReportPartOption")
            {
                string reportElement=xml.Element("ReportElement").Value;
                // Enum.Parse throws if the saved name is not a StatementCreatorReportElement
                // member.
                _reportElement = (StatementCreatorReportElement)Enum.Parse(typeof(StatementCreatorReportElement), reportElement);
                this.GenerateAsParagraph = bool.Parse(xml.Element("GenerateAsParagraph").Value);
                // Without a GenerateOutputKind node the kind follows the paragraph flag; a node
                // that is present overrides it.
                this.GenerateOutputKind = this.GenerateAsParagraph ? GenerateOutputKind.Paragraph : GenerateOutputKind.Attachment;
                if (xml.Element("GenerateOutputKind") != null)
                {
                    this.GenerateOutputKind = (GenerateOutputKind)Enum.Parse(typeof(GenerateOutputKind), xml.Element("GenerateOutputKind").Value);
                }
                string optionalTitle = xml.Element("OptionalTitle").Value;
                if (!string.IsNullOrEmpty(optionalTitle))
                {
                    this.OptionalTitle = optionalTitle;
                }

                var paragraphOptions = xml.Element("ParagraphOptions");
                if (paragraphOptions != null)
                {
                    // Items are appended to the existing ParagraphOptions list rather than
                    // replacing it.
                    foreach (var itemElement in paragraphOptions.Elements())
                    {

                        var paragraphMap = new ParagrafGroupMappingItem();
                        paragraphMap.Load(itemElement);
                        // Each mapping gets the element name read from this node, assigned after
                        // the item's own Load.
                        paragraphMap.ReportElement = reportElement;
                        ParagraphOptions.Add(paragraphMap);
                    } 
                }


            }
            else
            {
                throw new Exception("Przekazano nieodpowienid element konfiguracji opcji kreatora");
            }
        }

        public string GetDescription()
        {
            return _reportElement.GetDescription();
        }
    }
}
