/*
 * Holds the plugin configuration: report creator options for the budget and statement creators,
 * paragraph-to-group remapping rules, and licence keys. The constructor creates both creator
 * configurations and seeds the budget one with default report parts when its option list is empty.
 * AddDefaultParagraphGrouping has to be called separately to seed the paragraph rules. Setters
 * replace the stored objects outright, so assigning another configuration discards the defaults.
 */
using System.Collections.Generic;
using System.Linq;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Utils;
using GALRIZO.BestiaPlugin.Model.Config;

namespace GALRIZO.BestiaPlugin.Model
{
    public class PluginSettings
    {
        private bool isLoaded = false;
        /// <summary>
        /// Only stored here; nothing in this class sets it.
        /// </summary>
        public bool IsLoaded { get { return isLoaded; } set { this.isLoaded = value; } }
        public CreatorOptionStatementConfiguration CreaatorStatementOptionConfiguraiton
        {
            get
            {
                return this.creaatorStatementOptionConfiguraiton;
            }
            set
            {
                this.creaatorStatementOptionConfiguraiton = value;
            }
        }
        
        public List<ParagrafGroupMappingItem> ParagraphOptions { 
            get { 
                return this.paragraphOptions; } 
            set { 
                this.paragraphOptions = value; } 
        }
        public CreatorOptionConfiguration CreatorBudgedOptionConfiguraiton
        {
            get
            {
                return this.creaatorOptionConfiguraiton;
            }
            set
            {
                this.creaatorOptionConfiguraiton = value;
            }
        }
        private CreatorOptionConfiguration creaatorOptionConfiguraiton;
        private CreatorOptionStatementConfiguration creaatorStatementOptionConfiguraiton;
        private List<ParagrafGroupMappingItem> paragraphOptions = new List<Config.ParagrafGroupMappingItem>();
        private string licenceKey = string.Empty;
        private string licenceKeyStatement = string.Empty;

        public PluginSettings()
        {
           this.creaatorOptionConfiguraiton = new CreatorOptionConfiguration();
           this.creaatorStatementOptionConfiguraiton = new CreatorOptionStatementConfiguration();
           this.AddDefaultCreatorOptions();
        }
        /// <summary>
        /// Builds a new list on each read containing only enabled mappings, so changes to it do not
        /// affect ParagraphOptions.
        /// </summary>
        public List<ParagrafGroupMappingItem> GetActiveParagrafOptions
        {
            get
            {
               return this.paragraphOptions.Where(opt => opt.IsEnabled).ToList();
            }
        }

        public string LicenseKeyGeneral { get {
                return this.licenceKey;
            }
            set
            {
                this.licenceKey = value;
            }
        }

        /// <summary>
        /// The general key takes precedence and the statement key is the fallback. When both are
        /// empty it throws, so callers must handle a missing licence.
        /// </summary>
        public string GetLicenceKeyForPlugin()
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(this.LicenseKeyGeneral))
            {
                result = this.LicenseKeyGeneral;
            }
            else if (!string.IsNullOrEmpty(licenceKeyStatement))
            {
                result = this.licenceKeyStatement;
            }
            else
            {
                throw new System.Exception("Dla podanego typu licencji dodatku nie ma klucza licencji");
            }
            return result;
        }
        /// <summary>
        /// Constant value, the same for every instance.
        /// </summary>
        public int LicenseTypeBestiaPlugin
        {
            get
            {
                return 10;
            }
        }

        /// <summary>
        /// Seeds the mappings only where they are missing. 300 and 285 (B1PZB to B2DOT) are added
        /// only to a completely empty list, while 230 (B2DOT to B1PZB) is added whenever no 230
        /// entry exists, so repeated calls never duplicate them. All seeded mappings start
        /// disabled, so GetActiveParagrafOptions ignores them until they are enabled.
        /// </summary>
        public void AddDefaultParagraphGrouping()
        {
            if (this.paragraphOptions.Count == 0)
            {
                var grouping300 = new ParagrafGroupMappingItem()
                {
                    ParagraphNumber = "300",
                    DefaultGroupName = "B1PZB",
                    DestinationGroupName = "B2DOT",
                    IsEnabled = false
                };
                this.paragraphOptions.Add(grouping300);

                var grouping285 = new ParagrafGroupMappingItem()
                {
                    ParagraphNumber = "285",
                    DefaultGroupName = "B1PZB",
                    DestinationGroupName = "B2DOT",
                    IsEnabled = false
                };
                this.paragraphOptions.Add(grouping285);
            }
            if (this.paragraphOptions.Where(a => a.ParagraphNumber == "230").Count() == 0)
            {
                var grouping230 = new ParagrafGroupMappingItem()
                {
                    ParagraphNumber = "230",
                    DefaultGroupName = "B2DOT",
                    DestinationGroupName = "B1PZB",
                    IsEnabled = false
                };
                this.paragraphOptions.Add(grouping230);
            }
        }
        /// <summary>
        /// Fills only an empty option list: it turns the configuration on and adds one part per
        /// report element in this fixed order. A list that already has options is left as it is,
        /// including its enabled flag.
        /// </summary>
        public void AddDefaultCreatorOptions()
        {

            if (this.creaatorOptionConfiguraiton.ListOfOptions.Count == 0)
            {
                this.creaatorOptionConfiguraiton.IsConfigurationEnabled = true;
                AddDefaultRowOption(BudgedCreatorReportElement.Income);
                AddDefaultRowOption(BudgedCreatorReportElement.Expense);
                AddDefaultRowOption(BudgedCreatorReportElement.RevenueExpenditaries);
                AddDefaultRowOption(BudgedCreatorReportElement.Revenue);
                AddDefaultRowOption(BudgedCreatorReportElement.Expenditaries);
                AddDefaultRowOption(BudgedCreatorReportElement.AssignedTaskVariantII);
                AddDefaultRowOption(BudgedCreatorReportElement.AssignedTaskIncome);
                AddDefaultRowOption(BudgedCreatorReportElement.AssignedTaskExpense);
                AddDefaultRowOption(BudgedCreatorReportElement.CapitalExpenditures);
                AddDefaultRowOption(BudgedCreatorReportElement.AlcoholPrograme);
            }
        }

        /// <summary>
        /// Each default part is produced as an Excel binary attachment rather than as paragraph
        /// text, titled with the description GetDescription returns for elIncome.
        /// </summary>
        private void AddDefaultRowOption(BudgedCreatorReportElement elIncome)
        {
            var creatorOption = new CreatorBudgedReportPartOption(elIncome)
            {
                GenerateAsParagraph = false,
                GenerateOutputKind = GenerateOutputKind.BinaryAtachmentExcel,
                OptionalTitle = elIncome.GetDescription()
            };
            this.CreatorBudgedOptionConfiguraiton.ListOfOptions.Add(creatorOption);
        }
    }


    
}
