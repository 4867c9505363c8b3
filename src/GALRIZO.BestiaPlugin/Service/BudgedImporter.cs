/*
 * Imports a budget planning XML document into a BudgedImportedDataModel and picks subsets of its
 * positions for single reports. The main path checks that the XML is a planning document, reads
 * the header and RTF text attachment, and loads positions from the attachments through
 * AttachmentImp with the held parser. It then remaps paragraph groups, runs each position's
 * summary analysis and validates the header category. Once the XML is loaded, validation failures
 * and exceptions go into the model's validation result instead of being thrown. Report filtering
 * works on a list of positions that is already loaded and selects them by attachment type or task
 * kind.
 */
using GALRIZO.BestiaPlugin.Abstraction;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Import;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Model.Config;
using GALRIZO.BestiaPlugin.ReportsBudged.Service;
using GALRIZO.BestiaPlugin.ReportsBudged.Service.ReportFilters;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
namespace GALRIZO.BestiaPlugin.Service
{
    

    public class BudgedImporter : IBudgedImporter
    {
        /// <summary>
        /// Parser used to load positions and the RTF text. Header reading does not use it and
        /// always creates its own PositionXmlParser.
        /// </summary>
        IBudgedPositionXmlParser positionParser;
        readonly IBudgedImporterValidator budgedImporterValidator;

        /// <summary>
        /// Shared filter that picks positions for the alcohol programme report mode.
        /// </summary>
        readonly AlcoholReportSoruceFilters filterPosition = new AlcoholReportSoruceFilters();
        /// <summary>
        /// This constructor uses the given parser together with the default validator.
        /// </summary>
        public BudgedImporter(IBudgedPositionXmlParser positionParser)
        {
            this.positionParser = positionParser;
            budgedImporterValidator = new BudgedImporterValidator();
        }

        public BudgedImporter()
        {   
          // The parameterless constructor falls back to PositionXmlParser as the position parser.
          positionParser = new PositionXmlParser();
            budgedImporterValidator = new BudgedImporterValidator();
        }

        public BudgedImportedDataModel GetImportedAndProcesedModel(string pathtoXML, List<ParagrafGroupMappingItem> paragraphOptions)
        {
            // The file is loaded before the overload's try block runs, so a missing or malformed
            // file throws to the caller instead of being recorded in the model.
            XElement doc = XElement.Load(pathtoXML);
            return GetImportedAndProcesedModel(doc, paragraphOptions, pathtoXML);

        }

        public BudgedImportedDataModel GetImportedAndProcesedModel(XElement xml, List<ParagrafGroupMappingItem> paragraphOptions, string pathtoXML)
        {
           
            var model = new BudgedImportedDataModel()
            {
                XmlInputFileNamePath = pathtoXML, 
            };
            try
            {
                // Starts as valid so that a run with no failures returns a valid model. The
                // validator results and the catch block below are the only places that turn it
                // invalid.
                model.ValidatinResult.IsValid = true; //default 
                var result = budgedImporterValidator.ValidateThatXmlIsPlanningDocumentType(xml);
                if (!result.IsValid)
                {
                     // The validator's own result replaces the default, and the model returns
                     // early with no header, text or positions filled in.
                     model.ValidatinResult = result;
                    return model;
                }

                model.Header = GetHeader(xml);
                model.TextAttachment = LoadTextRtfAttachment(xml);

                var positions = GetAllPosition(xml);
                // Both steps change the positions of the same list in place: groups are remapped
                // first, then each position runs its summary analysis.
                ApplyGroupOptionsToPositions(positions, paragraphOptions);
                ExecuteExpenseSummaryAnalize(positions);
              
                model.Positions = positions;
                BudgedHeaderCategory category = model.Header.GetCategory;

                // The category is checked only after positions are assigned. An invalid category
                // therefore still returns a fully loaded model, and only its validation result is
                // marked invalid.
                var resultCategory = budgedImporterValidator.ValidateCategory(category);
                if (!resultCategory.IsValid)
                {
                    model.ValidatinResult = resultCategory;
                }

                return model;

            }
            catch (Exception ex)
            {
              // A failure while logging is swallowed so that the original exception message still
              // reaches the model. Fields set before the exception stay on the returned model.
              try { Plugin.ThisPlugin.GetPluginController().LogException(ex); } catch { }
                    model.ValidatinResult.IsValid = false;
                model.ValidatinResult.Message = ex.Message;
            }
            return model;
        }
        
        public BudgedHeader GetHeader(string pathtoXML)
        {

            XElement xml = XElement.Load(pathtoXML);
            return GetHeader(xml);
        }
        BudgedHeader GetHeader(XElement xml)
        {
            // A fresh PositionXmlParser is created and disposed for each header read.
            using (var budgedIunporter = new PositionXmlParser())
            {
                return budgedIunporter.LoadBudgedHeader(xml);
            }
        }
        public List<BudgedPosition> GetAllPosition(string pathtoXML)
        {
            XElement xml = XElement.Load(pathtoXML);
            return GetAllPosition(xml);
        }
        List<BudgedPosition> GetAllPosition(XElement xmlBudged)
        {

            // AttachmentImp gathers the positions from every attachment and exposes them through
            // its Positions property.
            AttachmentImp attachmentImport = new AttachmentImp(positionParser);
            attachmentImport.LoadAllAttachments(xmlBudged);
            var source =  attachmentImport.Positions;
   
            return source;
        }
        /// <summary>
        /// Wywołanie analizy podsumowania
        /// </summary>
        /// <param name="positionsToAnalize"></param>
        public void ExecuteExpenseSummaryAnalize(List<BudgedPosition> positionsToAnalize)
        {

            foreach (var item in positionsToAnalize)
            {
                item.ExecuteSummaryAnnalize();
            }
        }

        /// <summary>
        /// Maps a report mode to a new list holding the matching positions. Any mode without a case
        /// gives an empty list.
        /// </summary>
        public List<BudgedPosition> GetFilteredBugedPositionsForSingleReport(BudgedReportSingleMode reportType, List<BudgedPosition> positions) {

            switch (reportType)
            {
                
                case BudgedReportSingleMode.Income:

                    return GetPositionByType(positions, AttachmentType.Dochody);
                case BudgedReportSingleMode.Expense:
                    return GetPositionByType(positions, AttachmentType.Wydatki);
                case BudgedReportSingleMode.RevenueExpenditaries:
                    // Revenue and expenditure positions are reported together in one list.
                    return positions.Where(x => x.AttachmentType == AttachmentType.Przychody || x.AttachmentType == AttachmentType.Rozchody).ToList();
                case BudgedReportSingleMode.AssignedTaskIncomeExpense:
                    return GetTaskAssignedReportDataSource(positions);
                case BudgedReportSingleMode.AlcolohPrograme:
                    return filterPosition.GetAlcoholSource(positions);
                case BudgedReportSingleMode.CapitalExpenditures:
                    return GetPositionByType(positions, AttachmentType.WydatkiInwestycyjne);
                default:
                    return new List<BudgedPosition>();
              
            }
        }
           List<BudgedPosition> GetPositionByType(List<BudgedPosition> positions, AttachmentType type)
        {
            return positions.Where(a => a.AttachmentType == type).ToList();
        }

           /// <summary>
           /// Loads only income and expense attachments straight from the XML, then applies a
           /// separate filter instance to them.
           /// </summary>
           List<BudgedPosition> GetSourceForAlhocolReport(XElement budgedXml)
        {
            AttachmentType[] attachmetns = { AttachmentType.Dochody, AttachmentType.Wydatki };
            var positions = GetPositions(attachmetns, budgedXml);
            AlcoholReportSoruceFilters filter = new AlcoholReportSoruceFilters();
               return filter.GetAlcoholSource(positions);
           
        }

        List<BudgedPosition> GetTaskAssignedReportDataSource(List<BudgedPosition> positions)
        {   
        
          // The dedicated plan attachments are used only when both the expense plan and the income
          // plan are present. For example, with only the expense plan present, the method falls
          // through to income and expense positions whose task kind is Zlecone.
          if(positions.Any(a=>a.AttachmentType == AttachmentType.PlanFinansowyWydatkowNaZadaniaZlecone))
            {
                if (positions.Any(a => a.AttachmentType == AttachmentType.PlanFinansowyDochodowNaZadaniaZlecone))
                {
                    return  positions.Where(a => a.AttachmentType == AttachmentType.PlanFinansowyWydatkowNaZadaniaZlecone || a.AttachmentType == AttachmentType.PlanFinansowyDochodowNaZadaniaZlecone).ToList();
                }
            }

            var filtered = positions.Where(at => at.AttachmentType == AttachmentType.Dochody || at.AttachmentType == AttachmentType.Wydatki).Where(t=>t.BudgedKind == TaskKind.Zlecone).ToList();
            return filtered;


        }

       public List<BudgedPosition> GetBugedPositions(AttachmentType attachmentType, string budgedXmlPath)
        {
            XElement xml = XElement.Load(budgedXmlPath);
            return GetBugedPositions(attachmentType, xml);
        }
        public List<BudgedPosition> GetBugedPositions(AttachmentType attachmentType, XElement budgedXml)
        {
          
            var attachment = new AttachmentImp(positionParser);
           
            // Loads positions of one attachment type only, using a new importer on each call.
            return attachment.LoadItems(budgedXml, attachmentType);
        }
        public List<BudgedPosition> GetPositions(AttachmentType[] attachmentType, string budgedXmlPath)
        {
            XElement xml = XElement.Load(budgedXmlPath);
            return GetPositions(attachmentType, xml);
        }
        public List<BudgedPosition> GetPositions(AttachmentType[] attachmentType, XElement budgedXmlPath)

        {
          

            AttachmentImp attachmentImport = new  AttachmentImp(positionParser);
            // Each requested type is loaded into the same importer, and the result is read from
            // its Positions property after the loop.
            foreach (var attach in attachmentType)
            {
                attachmentImport.LoadItems(budgedXmlPath, attach);
            }
            var source = attachmentImport.Positions;
            return source;
        }
       public string LoadTextRtfAttachment(string pathtoXMl)
        {
            var xml = XElement.Load(pathtoXMl);
            // Reads the RTF text through the held parser after loading the file from the path.
            return positionParser.LoadRTFText(xml);
        }
        public string LoadTextRtfAttachment(XElement xml)
        {
            return positionParser.LoadRTFText(xml);
        }
        public void ApplyGroupOptionsToPositions(List<BudgedPosition> positionsList, List<ParagrafGroupMappingItem> listOfParagraphMapping)
        {

           // An empty mapping list leaves every position unchanged. A null list throws on Count,
           // which the import method catches and records as invalid.
           if(listOfParagraphMapping.Count > 0)
            {
                foreach (var map in listOfParagraphMapping)
                {
                    if (map.IsEnabled)
                    {
                        foreach (var position in positionsList)
                        {
                            // Positions with a null or empty paragraph symbol are never regrouped.
                            // When several enabled mappings share a paragraph number, the last one
                            // in the list wins: mappings of "4210" to A and then to B leave the
                            // group as B.
                            if (!String.IsNullOrEmpty(position.SymbolParagraph) && position.SymbolParagraph == map.ParagraphNumber)
                            {
                                position.Group = map.DestinationGroupName;
                            }
                        }
                    }
                   
                }
            }
           
        }

       

    }
}
