/*
 * Reads budget positions from XML. It can return all positions, or those for one or several
 * AttachmentType values taken from either a path or an XElement. It also builds a processed model
 * using paragraph-to-group mapping items.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Model.Config;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Service
{
    public interface IBudgedImporter
    {
        List<BudgedPosition> GetAllPosition(string pathtoXML);

        List<BudgedPosition> GetBugedPositions(AttachmentType attachmentType, string budgedXmlPath);

        List<BudgedPosition> GetBugedPositions(AttachmentType attachmentType, XElement budgedXml);

        /// <summary>
        /// Takes both the parsed XElement and the path it came from, together with the paragraph
        /// mapping options.
        /// </summary>
        BudgedImportedDataModel GetImportedAndProcesedModel(XElement xml, List<ParagrafGroupMappingItem> paragraphOptions, string pathtoXML);

        List<BudgedPosition> GetPositions(AttachmentType[] attachmentType, string budgedXmlPath);

        /// <summary>
        /// Returns nothing, so any effect of applying the mapping lands on the list passed in or on
        /// its positions.
        /// </summary>
        void ApplyGroupOptionsToPositions(List<BudgedPosition> positionsList, List<ParagrafGroupMappingItem> listOfParagraphMapping);
    }
}
