/*
 * Holds one paragraph-to-group mapping and converts it to and from an XML element named by
 * NAME_PARAGRAPH_GROUP_MAPPING_ITEM with four child elements. GetXML and Load use the same child
 * names, so an item written by one reads back through the other. ReportElement is not among the
 * written values.
 */
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Model.Config
{
    public class ParagrafGroupMappingItem
    {
        public static string NAME_PARAGRAPH_GROUP_MAPPING_ITEM = "ParagrafGroupMappingItem";
        private const string NAME_IS_ENABLED = "IsEnabled";
        private const string NAME_PARAGRAPH_NUMBER = "ParagraphNumber";
        private const string NAME_DEFAULT_GROUP = "DefaultGroupName";
        private const string NAME_DESTINATION_GROUP_NAME = "DestinationGroupName";
        public string ParagraphNumber { get; set; }
        public string DefaultGroupName { get; set; }
        public string DestinationGroupName { get; set; }
        public bool IsEnabled { get; set; }
        /// <summary>The statement report element whose saved options hold this mapping.</summary>
        public string ReportElement { get; set; }

        public XElement GetXML()
        {
            XElement root = new XElement(NAME_PARAGRAPH_GROUP_MAPPING_ITEM);
            XElement paragraphItem = new XElement(NAME_PARAGRAPH_NUMBER, this.ParagraphNumber);
            XElement defaultGroupName = new XElement(NAME_DEFAULT_GROUP, this.DefaultGroupName);
            XElement destinationGrooupName = new XElement(NAME_DESTINATION_GROUP_NAME, this.DestinationGroupName);
            // The bool is written in XElement's lowercase form (true or false), which bool.Parse
            // in Load accepts.
            XElement isEnabled = new XElement(NAME_IS_ENABLED, this.IsEnabled);
            root.Add(paragraphItem);
            root.Add(defaultGroupName);
            root.Add(destinationGrooupName);
            root.Add(isEnabled);
            return root;
        }

        public ParagrafGroupMappingItem Load(XElement xml)
        {
            // An element with any other name leaves the item unchanged and it is still returned. A
            // matching element that lacks any of the four children makes Element return null, and
            // .Value then throws.
            if (xml.Name == NAME_PARAGRAPH_GROUP_MAPPING_ITEM)
            {
                this.DefaultGroupName = xml.Element(NAME_DEFAULT_GROUP).Value;
                this.DestinationGroupName = xml.Element(NAME_DESTINATION_GROUP_NAME).Value;
                this.IsEnabled = bool.Parse(xml.Element(NAME_IS_ENABLED).Value);
                this.ParagraphNumber = xml.Element(NAME_PARAGRAPH_NUMBER).Value;
            }
            return this;
        }
    }
}
